using UnityEngine;

/// <summary>
/// Tracks health from 100, lights fire effects at thresholds and swaps in fakeModel once health
/// drops to zero or below.
/// </summary>
public class Enemyhealth : MonoBehaviour {
	private int animal_health;

	public UISlider slider;
	public GameObject fire;
	public GameObject F_chest;
	public GameObject F_left;
	public GameObject F_right;
	public GameObject fakeModel;
	public GameObject centrePos;
	public enum botsType{type1,type2};

	// Use this for initialization
	void Start () {
		F_chest.SetActive(false);
		F_left.SetActive(false);
		F_right.SetActive(false);
		// Starting at 100 matches the slider scaling below.
		animal_health = 100;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void DamageRobot(int damaghValue,bool last_Robot)
	{
		animal_health=animal_health - damaghValue;

		// The bar is set while the robot is alive; at 0 or below it dies.
		if(animal_health>0)
		{
			// At 60 or less the chest fire shows, at 20 or less both side fires; none are switched
			// off here.
			if(animal_health<=60)
				F_chest.SetActive(true);
			if(animal_health<=20)
			{
				F_left.SetActive(true);
				F_right.SetActive(true);
			}
			// The float division maps health onto 0..1, e.g. 45 gives 0.45.
			slider.value=animal_health/100f;
			
		}
	
		if(animal_health<=0)
		{
			if(last_Robot)
			{
				GameObject fd=(GameObject)Instantiate(fakeModel,centrePos.transform.position,transform.rotation);
				fd.transform.localScale=transform.localScale;	
				Destroy(this.gameObject,0.0f);
				                                
				Destroy(fd,3);
				// Destroy takes effect at the end of the frame, so RobotController is still found
				// here.
				GetComponent<RobotController>().canDie(true);
			}
			else
			{
				GameObject fd=(GameObject)Instantiate(fakeModel,centrePos.transform.position,transform.rotation);
				fd.transform.localScale=transform.localScale;
				Destroy(this.gameObject);
				Destroy(fd,3);
				GetComponent<RobotController>().canDie(false);
			}


		}
	}

	public void Damage(int damaghValue, bool last_Lion)
	{
		animal_health=animal_health - damaghValue;
	}

}
