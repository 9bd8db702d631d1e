using UnityEngine;

/// <summary>
/// A gun and the zoom of its scope.
/// </summary>
public class GunsModel : MonoBehaviour {

	public float gunZoom;

	public float GetGunZoom()
	{
		return gunZoom;
	}
}
