using UnityEngine;

/// <summary>
/// Ends the mission when the last robot dies.
/// </summary>
public class RobotController : MonoBehaviour {

	public void canDie(bool lastRobot)
	{
		GameObject uI = GameObject.Find("UI Root");
		if(lastRobot && uI != null)
		{
			uI.SendMessage("showMissionCompleteUI");
		}
	}
}
