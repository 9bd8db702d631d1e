using UnityEngine;

/// <summary>
/// Gives the T in the scene, or makes a GameObject named after T that carries one.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	public static T Instance
	{
		get
		{
			T instance = FindObjectOfType<T>();
			if(instance == null)
			{
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}
}
