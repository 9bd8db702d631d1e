using UnityEngine;

/// <summary>
/// Plays the enemy fire sound, then the civilian death sound, two seconds after start.
/// </summary>
public class ShootPoliceMan : MonoBehaviour {

	// Use this for initialization
	void Start () {

        Invoke("canPlay",2);


	}

    void canPlay()
    {
        // Needs an object named SoundHandler that has a GamePlaySoundHandler.
        GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("enemyFire");
        GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("civilDie");
    }
	// Update is called once per frame
	void Update () {
	
	}
}
