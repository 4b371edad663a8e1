using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the game-over panel with the run's score.
/// </summary>
public class ScoreManager : MonoBehaviour {

	public static ScoreManager instance;

	public GameObject gameOverPanel;
	public Text scoreText;
	/// <summary>
	/// The player's vehicle; held here because CarControl.instance stays unset for the bike.
	/// </summary>
	public Transform player;


	void Awake () 
	{
		instance = this;
	}


	/// <summary>
	/// The score is the distance the vehicle covered, in whole metres.
	/// </summary>
	public void SetGameOver () 
	{
		scoreText.text = player.position.z.ToString ("0") + " m";
		gameOverPanel.SetActive (true);
	}
}
