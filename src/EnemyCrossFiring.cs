/*
 * Three seconds after start, and then every 1 to 3 seconds while tagged Enemy, fires a
 * muzzle-flash burst in a child.
 */
using UnityEngine;

public class EnemyCrossFiring : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{

		Invoke("ABC", 3);
	
	}

	public void ABC()
	{
		CancelInvoke("ABC");
		if(gameObject.CompareTag("Enemy"))
		{
			//Enable
			gameObject.GetComponentInChildren<MuzzleFlashDisabler>().MuzzleFlashOnner();

			Invoke("ABC", Random.Range(1, 4));
		}
		if(gameObject.CompareTag("Enemy"))
		{
				
		}
	}


}
