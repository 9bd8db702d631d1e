using UnityEngine;

/// <summary>
/// Plays this object's AudioSource when it starts; GameStartSound enables it.
/// </summary>
public class AmbientBackGroundMusic : MonoBehaviour {

	void Start () 
	{
		GetComponent<AudioSource>().Play();
	}
}
