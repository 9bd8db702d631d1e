using UnityEngine;

public class EnemyPointingAI : MonoBehaviour {
	private bool enemyPointingOne;
	// Use this for initialization
	void Start () {
		// Needs a scene object named EnemyPointing carrying EnemyPoiinting, or Find returns null
		// and this throws.
		enemyPointingOne = GameObject.Find ("EnemyPointing").GetComponent<EnemyPoiinting> ().one;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
