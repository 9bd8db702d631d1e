using UnityEngine;

public class GameStartSound : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Camera.main needs a camera tagged MainCamera that carries AmbientBackGroundMusic.
		Camera.main.GetComponent<AmbientBackGroundMusic> ().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
