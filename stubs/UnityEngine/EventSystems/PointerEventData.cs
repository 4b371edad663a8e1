// Stand-in for the Unity engine: what a pointer event tells.
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}
}
