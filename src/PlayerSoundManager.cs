using UnityEngine;

/// <summary>
/// The player's engine sound: plays from the start of the run, its pitch rising with the speed band.
/// </summary>
public class PlayerSoundManager : MonoBehaviour {

	public static PlayerSoundManager instance;

	public float pitchLow = 0.8f;
	public float pitchNormal = 1.0f;
	public float pitchFast = 1.2f;

	private AudioSource engineSound;


	void Awake () 
	{
		instance = this;
		engineSound = GetComponent<AudioSource> ();
	}


	void Start () 
	{
		engineSound.Play ();
	}


	public void UpdatePitchToLow () 
	{
		engineSound.pitch = pitchLow;
	}


	public void UpdatePitchToNormal () 
	{
		engineSound.pitch = pitchNormal;
	}


	public void UpdatePitchToFast () 
	{
		engineSound.pitch = pitchFast;
	}


	public void Pause () 
	{
		engineSound.Pause ();
	}
}
