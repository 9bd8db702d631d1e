using UnityEngine;

public class FixedFakeDest : MonoBehaviour {
	public GameObject dest;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
