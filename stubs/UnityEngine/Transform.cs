// Stand-in for the Unity engine: where an object stands and how it is turned.
namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Quaternion localRotation = Quaternion.identity;
	}
}
