// Stand-in for the Unity engine: float maths.
namespace UnityEngine
{
	public static class Mathf
	{
		public static float Abs (float f)
		{
			return System.Math.Abs (f);
		}
	}
}
