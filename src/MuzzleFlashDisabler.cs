/*
 * Flickers this object's mesh renderer in a burst of 2 to 6 hides, hidden 0.05 seconds and shown
 * 0.09 seconds. For example, a burst length of 3 hides the mesh three times and shows it twice,
 * ending hidden.
 */
using UnityEngine;

public class MuzzleFlashDisabler : MonoBehaviour {

	int counter;
	int burstLength;
	public void MuzzleFlashOnner()
	{
		counter = 0;
		burstLength = Random.Range(2, 7);
		Invoke("HideFlash", 0.05f);
	}

	void HideFlash()
	{
		CancelInvoke("HideFlash");
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		
		counter++;
		if(counter>=burstLength)
		{

			CancelInvoke("ShowFlash");
			return;
		}
		Invoke("ShowFlash", 0.05f);

	}
	void ShowFlash()
	{
		CancelInvoke("ShowFlash");
		gameObject.GetComponent<MeshRenderer>().enabled = true;
		
		Invoke("HideFlash", 0.09f);

	}
}
