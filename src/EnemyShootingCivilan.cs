using UnityEngine;

public class EnemyShootingCivilan : MonoBehaviour {
	public GameObject civil;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
