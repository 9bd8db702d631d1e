using UnityEngine;

/// <summary>
/// Holds three flags; EnemyPointingAI reads only one from the object named EnemyPointing.
/// </summary>
public class EnemyPoiinting : MonoBehaviour {
	public  bool one;
	public  bool two;
	public bool three;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
