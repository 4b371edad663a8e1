// Stand-in for the Unity engine: receives a pointer going up from the object.
namespace UnityEngine.EventSystems
{
	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}
}
