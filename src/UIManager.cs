using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// HUD: the steering buttons of the chosen control type, speed and distance.
/// </summary>
public class UIManager : MonoBehaviour {

	public static UIManager instance;

	// Held here because GameObject.Find cannot find them once hidden.
	public GameObject leftButton;
	public GameObject rightButton;

	public Text speedText;
	public Text distanceText;


	void Awake () 
	{
		instance = this;
	}


	public void SetControlTypeToTilt () 
	{
		leftButton.SetActive (false);
		rightButton.SetActive (false);
	}


	public void SetControlTypeToTouch () 
	{
		leftButton.SetActive (true);
		rightButton.SetActive (true);
	}


	/// <summary>
	/// Speed in m/s, shown in whole km/h.
	/// </summary>
	public void UpdateSpeed (float speed) 
	{
		speedText.text = (speed * 3.6f).ToString ("0") + " km/h";
	}


	/// <summary>
	/// Distance in m, shown in whole metres.
	/// </summary>
	public void UpdateDistance (float distance) 
	{
		distanceText.text = distance.ToString ("0") + " m";
	}
}
