using UnityEngine;

/// <summary>
/// Plays the scene's music tracks through an AudioSource on its object.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static float FxVolume = 1f;
	public static float MusicVolume = 1f;
	
	public AudioClip[] Music;
	
	/// <summary>
	/// Plays track index at MusicVolume, looping; without a SoundManager in the scene nothing plays.
	/// </summary>
	public static void PlayMusic( int index )
	{
		SoundManager manager = FindObjectOfType( typeof(SoundManager) ) as SoundManager;
		if ( manager != null )
		{
			AudioSource source = manager.GetComponent<AudioSource>();
			if ( source == null )
			{
				source = manager.gameObject.AddComponent<AudioSource>();
			}
			source.clip = manager.Music[index];
			source.volume = MusicVolume;
			source.loop = true;
			source.Play();
		}
	}
}
