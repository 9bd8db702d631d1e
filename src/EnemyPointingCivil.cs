using UnityEngine;

public class EnemyPointingCivil : MonoBehaviour {
	 public GameObject civil;
	// Use this for initialization
	void Start () {
		transform.LookAt(civil.transform);
	}
	
	// Update is called once per frame
	void Update () {
		// Aims again every frame so the enemy keeps facing civil as it moves.
		transform.LookAt(civil.transform);
	}
}
