using UnityEngine;

/// <summary>
/// Plays the game's sound effects once each.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager instance;

	public AudioClip clipCrash;
	public AudioClip clipTurbo;

	private AudioSource audioSource;


	void Awake () 
	{
		// Each new SoundManager replaces the shared instance, and calls made before any Awake find
		// it null.
		instance = this;
		audioSource = GetComponent<AudioSource> ();
	}


	public void PlayClipCrash () 
	{
		audioSource.PlayOneShot (clipCrash);
	}


	public void PlayClipTurbo () 
	{
		audioSource.PlayOneShot (clipTurbo);
	}
}
