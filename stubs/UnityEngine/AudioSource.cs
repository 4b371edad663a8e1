// Stand-in for the Unity engine: a sound source; no sound is output, the one-shot clips are kept.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Component
	{
		public float pitch = 1.0f;
		public List<AudioClip> oneShots = new List<AudioClip> ();

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Pause ()
		{
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip)
		{
			oneShots.Add (clip);
		}
	}
}
