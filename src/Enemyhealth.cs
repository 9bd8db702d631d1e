using UnityEngine;

/// <summary>
/// Tracks health from 100, lights fire effects at thresholds and swaps in fakeModel once health
/// drops to zero or below.
/// </summary>
public class Enemyhealth : MonoBehaviour {
	private int health;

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
		health = 100;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void DamageRobot(int damageValue,bool last_Robot)
	{
		health=health - damageValue;

		// The bar is set while the robot is alive; at 0 or below it dies.
		if(health>0)
		{
			// At 60 or less the chest fire shows, at 20 or less both side fires; none are switched
			// off here.
			if(health<=60)
				F_chest.SetActive(true);
			if(health<=20)
			{
				F_left.SetActive(true);
				F_right.SetActive(true);
			}
			// The float division maps health onto 0..1, e.g. 45 gives 0.45.
			slider.value=health/100f;
			
		}
	
		if(health<=0)
		{
			if(last_Robot)
			{
				GameObject fake=(GameObject)Instantiate(fakeModel,centrePos.transform.position,transform.rotation);
				fake.transform.localScale=transform.localScale;	
				Destroy(this.gameObject,0.0f);
				                                
				Destroy(fake,3);
				// Destroy takes effect at the end of the frame, so RobotController is still found
				// here.
				GetComponent<RobotController>().canDie(true);
			}
			else
			{
				GameObject fake=(GameObject)Instantiate(fakeModel,centrePos.transform.position,transform.rotation);
				fake.transform.localScale=transform.localScale;
				Destroy(this.gameObject);
				Destroy(fake,3);
				GetComponent<RobotController>().canDie(false);
			}


		}
	}

	public void Damage(int damageValue, bool last_Lion)
	{
		health=health - damageValue;
	}

}
