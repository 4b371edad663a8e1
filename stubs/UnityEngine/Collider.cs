// Stand-in for the Unity engine: the shape that trigger messages name.
namespace UnityEngine
{
	public class Collider : Component
	{
	}
}
