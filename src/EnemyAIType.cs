using UnityEngine;

/// <summary>
/// A flag that other scripts read; nothing happens in this class itself.
/// </summary>
public class EnemyAIType : MonoBehaviour {

	public bool onGroundMoving;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
