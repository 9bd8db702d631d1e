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
		
				// Spawns one enemy and one vip at random spots; both arrays must not be empty.
				GameObject temp = Instantiate (enemy, enemyPos [Random.Range (0, enemyPos.Length)].transform.position, enemyPos [Random.Range (0, enemyPos.Length)].transform.rotation)as GameObject;
				GameObject temp2 = Instantiate (vip, vipPos [Random.Range (0, vipPos.Length)].transform.position, vipPos [Random.Range (0, vipPos.Length)].transform.rotation)as GameObject;
		
		}
	
		// Update is called once per frame
		void Update ()
		{
		}
}
