using UnityEngine;

public class EnemyPos : MonoBehaviour {
	public Transform[] initialPos;
	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes the max, so any index is valid; initialPos must not be
		// empty.
		transform.position = initialPos[Random.Range (0, initialPos.Length)].position;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
