// Stand-in for the Unity engine: what a collision message tells of the other object.
namespace UnityEngine
{
	public class Collision
	{
		public GameObject gameObject;
		public Rigidbody rigidbody;

		public Collision (GameObject other)
		{
			gameObject = other;
			rigidbody = other.GetComponent<Rigidbody> ();
		}
	}
}
