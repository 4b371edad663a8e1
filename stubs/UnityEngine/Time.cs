// Stand-in for the Unity engine: the frame's length in seconds, set by the host.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
	}
}
