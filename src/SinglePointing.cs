using UnityEngine;

/// <summary>
/// Has no behaviour; it only takes effect by being attached.
/// </summary>
public class SinglePointing : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
