using UnityEngine;

/// <summary>
/// Dresses the terrorist in a random uniform; SelectedEnemyImage reads which one.
/// </summary>
public class ReplaceTerroristMaterial : MonoBehaviour {

	public Material[] materials;
	public int randomTexture;

	void Awake () 
	{
		randomTexture = Random.Range(0, materials.Length);
		GetComponent<Renderer>().material = materials[randomTexture];
	}
}
