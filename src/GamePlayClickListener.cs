using UnityEngine;

/// <summary>
/// The UI Root's listener: shows the game over or the mission complete panel when told to.
/// </summary>
public class GamePlayClickListener : MonoBehaviour {

	public GameObject gameOverUI;
	public GameObject missionCompleteUI;

	public void showGameoverUI()
	{
		gameOverUI.SetActive(true);
	}

	public void showMissionCompleteUI()
	{
		missionCompleteUI.SetActive(true);
	}
}
