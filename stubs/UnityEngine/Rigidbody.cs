// Stand-in for the Unity engine: a body that the scripts move; no physics simulation.
namespace UnityEngine
{
	public enum ForceMode { VelocityChange }

	public enum RigidbodyConstraints { None, FreezeRotation }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public RigidbodyConstraints constraints;

		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		public Quaternion rotation
		{
			get { return transform.rotation; }
			set { transform.rotation = value; }
		}

		public void MovePosition (Vector3 target)
		{
			velocity = (target - position) / Time.deltaTime;
			position = target;
		}

		public void AddForce (Vector3 force)
		{
			// Mass is ignored here, unlike Unity's default force mode.
			velocity = velocity + force * Time.deltaTime;
		}

		public void AddTorque (Vector3 torque, ForceMode mode)
		{
			angularVelocity = angularVelocity + torque;
		}
	}
}
