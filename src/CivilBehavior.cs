/*
 * Plays death reactions for idle civilians, walking civilians and VIPs. Each path sets the root
 * object's Animator to die, and some also stop its NavMeshAgent. After a delay, spreadBlood spawns
 * a blood prefab at this component's position. Only the walking-civilian path through
 * CivilResponse also starts the game-over sequence.
 */
using UnityEngine;
using System.Collections;

public class CivilBehavior : MonoBehaviour {
	
	public GameObject bloodOnGroung;
	GameObject uI;
	// Use this for initialization
	void Start () 
	{

		uI = GameObject.Find("UI Root");
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void IdlecivilResponse(GameObject civil, GameObject root)
	{
		root.tag = "Untagged";
		root.GetComponent<Animator>().SetBool("canDie", true);
		Invoke("spreadBlood", 2);

	}
	public void CivilResponse(GameObject civil, GameObject root)
	{

		dieCivilion(civil, root);
		
	}

	public void VIPResponse(GameObject civil, GameObject root)
	{
		//Make it as a tag
		civil.tag = "Untagged";
		root.GetComponent<NavMeshAgent>().speed = 0;
		root.GetComponent<Animator>().SetBool("canDie", true);
		Invoke("spreadBlood", 2);
	}

	#region PRIVATE FUNCTIONS
	void dieCivilion(GameObject civil, GameObject rootObj)
	{
		
		civil.tag = "Untagged";
		rootObj.GetComponent<NavMeshAgent>().speed = 0;
		rootObj.GetComponent<Animator>().SetBool("canDie", true);
		rootObj.GetComponent<NavMeshAgent>().enabled = false;
		Invoke("spreadBlood", 1);
		StartCoroutine("GameOver");
	}

	void spreadBlood()
	{
		// The blood is placed 0.05 back on z from this object's position, keeping this object's
		// rotation.
		Vector3 bloodPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.05f);
		Instantiate( bloodOnGroung, bloodPosition, transform.rotation);
	}

	/// <summary>
	/// After three seconds, plays the mission-failed sound and asks the UI root found in Start to
	/// show the game-over screen; the UI call is skipped if no UI root was found.
	/// </summary>
	IEnumerator GameOver()
	{
		yield return new WaitForSeconds(3f);

		GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("missionFailed");
		if(uI !=null)
		{
			uI.SendMessage("showGameoverUI");
		}
	}
	#endregion
}
