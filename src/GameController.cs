using UnityEngine;

/// <summary>
/// Holds the state of the run.
/// </summary>
public class GameController : MonoBehaviour {

	public static GameController instance;

	public enum GameState { Running, GameOver };

	public GameState gameState = GameState.Running;


	void Awake () 
	{
		instance = this;
	}
}
