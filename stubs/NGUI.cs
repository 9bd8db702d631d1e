// A stand-in for NGUI's widgets: only the fields that src/ reads and writes, as plain fields.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}
