using UnityEngine;

/// <summary>
/// Holds the player's gun for the scripts that ask for it.
/// </summary>
public class WeaponsController : Singleton<WeaponsController> {

	public GunsModel gunModel;

	public GunsModel GetGunModel()
	{
		return gunModel;
	}
}
