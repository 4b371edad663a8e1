using UnityEngine;

/// <summary>
/// Keeps the camera at an offset from its target; a raised bike and a thrown driver each get an
/// offset of their own.
/// </summary>
public class FollowTarget : MonoBehaviour {

	public Transform target;

	public Vector3 offset = new Vector3 (0.0f, 3.0f, -6.0f);
	public Vector3 offsetWheelie = new Vector3 (0.0f, 4.0f, -7.0f);
	public Vector3 offsetRagDoll = new Vector3 (0.0f, 6.0f, -10.0f);

	[HideInInspector] public bool isWheelie;
	[HideInInspector] public bool isRagDoll;


	void LateUpdate () 
	{
		if (isRagDoll) 
		{
			transform.position = target.position + offsetRagDoll;
		} 
		else if (isWheelie) 
		{
			transform.position = target.position + offsetWheelie;
		} 
		else 
		{
			transform.position = target.position + offset;
		}
	}
}
