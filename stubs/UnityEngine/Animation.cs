// Stand-in for the Unity engine: plays animation clips; nothing moves, the last clip's name is kept.
namespace UnityEngine
{
	public class Animation : Component
	{
		public string lastPlayed;

		public void Play (string animation)
		{
			lastPlayed = animation;
		}
	}
}
