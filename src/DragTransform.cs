/*
 * Lets the player drag this object with the mouse, keeping it at its current screen depth.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

[AddComponentMenu("Scripts/DragTransform")]
public class DragTransform : MonoBehaviour
{
	protected IEnumerator OnMouseDown()
	{
		Vector3 screenSpace = Camera.main.WorldToScreenPoint(transform.position);
		// Keeping the gap between object and click point stops the object jumping to the cursor;
		// the loop then moves it each frame while the left button is held.
		Vector3 offset = transform.position - 
            Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
        while (Input.GetMouseButton(0))
        {
            Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
            transform.position = curPosition;
            yield return 1;
        }
	}
}
