/*
 * One second after start, spawns ReqCivils civilians at random points tagged CivilBornPos.
 */
using UnityEngine;
using System.Collections;

public class CivilRandomPosition : MonoBehaviour {
	public GameObject[] bornPos;
	public int ReqCivils;
	public int civilsInStock;
	
	void Start () 
	{
		bornPos = GameObject.FindGameObjectsWithTag("CivilBornPos");
		StartCoroutine("bornCivil");
	}

	IEnumerator bornCivil()
	{

		yield return new WaitForSeconds(1);
		for(int i=0;i<ReqCivils ;i++)
		{
			// Integer Random.Range excludes its upper bound: with civilsInStock 4, only Civil1 to
			// Civil3 can load.
			Instantiate(Resources.Load("Civilions/Civil" + Random.Range(1, civilsInStock)), bornPos[Random.Range(0,bornPos.Length)].transform.position, transform.rotation);
		}	
	}
void Update () 
	{
	
	}
}
