// Stand-in for the Unity engine: the phone's acceleration, set by the host.
namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 acceleration;
	}
}
