/*
 * Sets the texture on this object's UITexture. For the first terrorist type it follows the uniform
 * chosen by ReplaceTerroristMaterial, and for None it uses the first texture. Other types keep
 * whatever texture is already set.
 */
using UnityEngine;

public class SelectedEnemyImage : MonoBehaviour {

	private UITexture tex;
	public Texture2D[] texArray;
	public enum Type{ Terroisttype1, Terroisttype2, Terroisttype3, None };
	public Type terroristType;

	// Use this for initialization
	void Start () {

		if(tex == null)
		{
			tex = gameObject.GetComponent<UITexture>();
		}

		if(terroristType == Type.Terroisttype1)
		{
			ReplaceTerroristMaterial terrorist = FindObjectOfType<ReplaceTerroristMaterial>();
			Debug.Log("sadsadasdsad" +terrorist.randomTexture);
			// A randomTexture of 0 selects texArray[0]; any other value selects texArray[1].
			if(terrorist.randomTexture == 0)
			{
				Debug.Log ("UNIFORM IS 1");
				tex.mainTexture = texArray[0];
			}
			else{
				Debug.Log ("UNIFORM IS 2");
				tex.mainTexture = texArray[1];
			}
		}
		else if(terroristType == Type.None)
		{
			tex.mainTexture = texArray[0];
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
