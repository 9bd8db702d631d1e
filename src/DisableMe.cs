using UnityEngine;

/// <summary>
/// Hides this object ten seconds after it starts.
/// </summary>
public class DisableMe : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{

		Invoke("disabledMe", 10);
	}

	void disabledMe()
	{
		gameObject.SetActive(false);
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
}
