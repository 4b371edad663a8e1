// Stand-in for the Unity engine: a sound clip, blank.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
