using UnityEngine;

/// <summary>
/// The player's saved settings.
/// </summary>
public static class GameData {

	/// <summary>
	/// The saved control setting, PlayerPrefs "ControlType"; touch when nothing is saved.
	/// </summary>
	public static CarControl.ControlType GetControlType () 
	{
		return (CarControl.ControlType) PlayerPrefs.GetInt ("ControlType", (int) CarControl.ControlType.Touch);
	}
}
