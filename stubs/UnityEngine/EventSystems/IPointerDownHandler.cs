// Stand-in for the Unity engine: receives a pointer going down on the object.
namespace UnityEngine.EventSystems
{
	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}
}
