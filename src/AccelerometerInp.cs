/*
 * Each frame reads the device accelerometer into strings, logs x, and rotates this object by x and
 * negated y; only z is drawn on screen.
 */
using UnityEngine;

public class AccelerometerInp : MonoBehaviour {
	
	public GUIText x;
	public GUIText y;
	public GUIText z;
	string xx,xt,yt,zt;
	void Update()
	{
		
		xx = Input.acceleration.x.ToString();
		print("VALUE OF X IS" + xx);
		xt = Input.acceleration.x.ToString();
		yt = Input.acceleration.y.ToString();
		zt = Input.acceleration.z.ToString();
		transform.Rotate(Input.acceleration.x,-Input.acceleration.y,0); 
	}
	
	
	void OnGUI()
	{
		GUI.Label(new Rect(200,600,500,500),"Yoiut s"+zt);
	}
}
