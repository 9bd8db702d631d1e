/*
 * Walks a civilian between random points tagged CivillionTarget. On arrival it stops, plays a wait
 * animation, picks a different target, and walks again after two seconds. Arrival checks in Update
 * only begin once startUpdate is set, one second after Start and two seconds after each new
 * destination.
 */
using UnityEngine;

public class CivillionAI : MonoBehaviour {

	GameObject[] target;
	NavMeshAgent nav;
	Vector3 destination;
	int currentTarget;
	public bool canUpdate;
	public bool fakeCivil;
	public bool startUpdate;
	int nextTarget;
	Animator anim;

	void Start () 
	{

		anim = GetComponent<Animator>();
		nav = GetComponent<NavMeshAgent>();
		canUpdate = true;
		startUpdate = false;
		// Fake civilians return here, so startUpdate stays false and Update never moves them.
		if(fakeCivil)return;
		anim.SetBool("canWalk", true);
		target = GameObject.FindGameObjectsWithTag("CivillionTarget");
		currentTarget = Random.Range(0, target.Length);
		destination = target[currentTarget].transform.position;
		transform.LookAt(destination);
		nav.destination = destination;
		Invoke("StartUpdate", 1);
	}

	void StartUpdate()
	{
		startUpdate = true;
	}

	void Update () 
	{

		if(startUpdate && canUpdate && nav.enabled)
		{

			if(nav.remainingDistance<0.3)
			{
				AssignNewPos();
				canUpdate = false;
				startUpdate = false;
				nav.Stop(true);
				anim.SetTrigger("canWait");
				Invoke("changeTargetNow", 2);
			}
		}
	}
	
	void changeTargetNow()
	{
		canUpdate = true;
		nav.Resume();
		nav.destination = target[nextTarget].transform.position;
		Invoke("StartUpdate", 2);
	}
	void AssignNewPos()
	{
		nextTarget = Random.Range(0, target.Length);
		// A repeated pick steps to the next index modulo the target count; with 4 targets, index 3
		// wraps to 0.
		if(currentTarget == nextTarget)
		{
			nextTarget++;
			nextTarget = nextTarget%target.Length;
			currentTarget = nextTarget;
		}
		else if(currentTarget != nextTarget)
		{
			currentTarget = nextTarget;
		}
	}
}
