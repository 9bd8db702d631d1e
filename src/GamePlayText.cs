using UnityEngine;

public class GamePlayText : MonoBehaviour {
	public string[] messages;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
