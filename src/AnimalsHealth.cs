/*
 * Tracks hit points for a character and reacts to damage through Damage. Enemies still at 75 or
 * more after a hit play a hit animation and pause navigation briefly. Enemies reaching zero are
 * untagged, set to die, stopped and counted in the static deathCounter, which is shared by every
 * instance. Start must run first, because it fills health from maximumHealth and caches the
 * Animator and NavMeshAgent that Damage uses.
 */
using UnityEngine;

public class AnimalsHealth : MonoBehaviour {

	// Use this for initialization
	#region PUBLIC DEFINATIONS
	public int currentHealth;
	public AudioClip characterDied;
	#endregion
	public static int enemyKilled;
	private GameObject soundPlayer;
	int runningSpeed;
	private GameObject TimerInc;
	public static int deathCounter;
	public GameObject dest;
	public int maximumHealth;
	Animator anim;
	string modeOfGame;
	int currentLevel;
	NavMeshAgent nav;
	void Start () 
	{
		runningSpeed = 8;
		anim = GetComponent<Animator>();
		TimerInc = GameObject.Find("TimeHandler");

		currentHealth = maximumHealth;

		nav = GetComponent<NavMeshAgent>();
		enemyKilled = 0;


	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void MayRun()
	{
		nav.speed = runningSpeed;
		nav.Resume();
	}
	#region APPLYING DAMAGE ON THE CHARACTERS
	public void Damage(int damageValue, string characterType)
	{
		currentHealth = currentHealth-damageValue;
		print(currentHealth);

		// Example: with maximumHealth 100, a hit of 20 leaves 80, so the enemy flinches, stops,
		// and MayRun restores speed 8 after 0.9 seconds.
		if(characterType.Equals("Enemy") && currentHealth>=75)
		{
			anim.SetBool("getHit", true);
			nav.Stop(true);
			Invoke("MayRun", 0.9f);
		}
		else 
		{

		}

		if(characterType.Equals("Player"))
		{



		}

		if(currentHealth<=0)
		{
			print("HEALTH IS LESS THEN ZERO");
			if(characterType.Equals("Enemy")) 
			{
				gameObject.tag = "Untagged";
				CancelInvoke("MayRun");
				anim.SetBool("canDie", true);
				print ("MUST BE DESTROY");
				if(nav.enabled)
				{

					nav.speed = 0;
					nav.Stop(true);
				}
				deathCounter++;
			}
		}
	}
	#endregion
}
