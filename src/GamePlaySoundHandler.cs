using UnityEngine;

/// <summary>
/// Plays the game's sounds by name on this object's AudioSource.
/// </summary>
public class GamePlaySoundHandler : MonoBehaviour {

	public AudioClip[] sounds;

	public void SoundToPlay(string soundName)
	{
		foreach(AudioClip sound in sounds)
		{
			if(sound.name == soundName)
				GetComponent<AudioSource>().PlayOneShot(sound);
		}
	}
}
