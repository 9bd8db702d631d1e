/*
 * On start, spawns one enemy and one vip, each at the position and rotation of a randomly picked
 * spot from its own array.
 */
using UnityEngine;

public class GenerateCharacter : MonoBehaviour
{
	public GameObject enemy;
	public GameObject vip;
	public GameObject[] vipPos;
	public GameObject[] enemyPos;
	
		// Use this for initialization
		void Start ()
		{
		
				// Integer Random.Range excludes its maximum, so any index from 0 to Length-1 can
				// be picked.
				Transform enemySpot = enemyPos [Random.Range (0, enemyPos.Length)].transform;
				Transform vipSpot = vipPos [Random.Range (0, vipPos.Length)].transform;
				Instantiate (enemy, enemySpot.position, enemySpot.rotation);
				Instantiate (vip, vipSpot.position, vipSpot.rotation);
		
		}
	
		// Update is called once per frame
		void Update ()
		{
		}
}
