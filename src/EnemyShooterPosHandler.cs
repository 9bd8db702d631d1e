using UnityEngine;

public class EnemyShooterPosHandler : MonoBehaviour {
	public GameObject[] totalPeople;
	public GameObject enemy;
	// Use this for initialization
	void Start () {
		// Swaps the enemy with one random person, so the set of occupied spots stays the same.
		int randomPerson = Random.Range (0, totalPeople.Length);
		// Both positions are copied first, before either object is moved.
		Vector3 enemytemp = enemy.transform.position;
		Vector3 peopletemp = totalPeople [randomPerson].transform.position;
		enemy.transform.position = peopletemp;
		totalPeople [randomPerson].transform.position = enemytemp;
	}
	
	// Update is called once per frame
	void Update () {
			
	}
}
