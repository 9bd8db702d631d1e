using UnityEngine;

/// <summary>
/// Flickers the muzzle flash mesh a random number of times per burst.
/// </summary>
public class MuzzleFlashDisabler : MonoBehaviour {

	int counter;
	int temp;
	public void MuzzleFlashOnner()
	{
		counter = 0;
		// Gives 2 to 6 hides per burst.
		temp = Random.Range(2, 7);
		Invoke("Abc", 0.05f);
	}

	/// <summary>
	/// Each pass hides the mesh; a burst ends on a hide, so the flash is left invisible.
	/// </summary>
	void Abc()
	{
		CancelInvoke("Abc");
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		
		counter++;
		if(counter>=temp)
		{

			CancelInvoke("Xyz");
			return;
		}
		Invoke("Xyz", 0.05f);

	}
	void Xyz()
	{
		CancelInvoke("Xyz");
		gameObject.GetComponent<MeshRenderer>().enabled = true;
		
		// The flash stays visible for 0.09s and hidden for 0.05s.
		Invoke("Abc", 0.09f);

	}
}
