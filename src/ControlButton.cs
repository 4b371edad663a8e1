using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen control button: pressed from pointer down to pointer up.
/// </summary>
public class ControlButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	[HideInInspector] public bool isPressed;


	public void OnPointerDown (PointerEventData eventData) 
	{
		isPressed = true;
	}


	public void OnPointerUp (PointerEventData eventData) 
	{
		isPressed = false;
	}
}
