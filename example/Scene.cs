using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene that the scripts expect, as the engine would load it: the managers, the HUD,
/// the camera and the player's car or bike.
/// </summary>
public class Scene {

	public GameObject player;
	public Transform steeringColumn;
	public AudioSource engineSound;
	public AudioSource effectsSound;
	public Button wheelieButton;
	public Text gameOverText;


	public Scene (bool bike) 
	{
		PlayerLoop.Clear ();
		new GameObject ("GameController").AddComponent<GameController> ();

		UIManager ui = new GameObject ("UIManager").AddComponent<UIManager> ();
		ui.speedText = new GameObject ("SpeedText").AddComponent<Text> ();
		ui.distanceText = new GameObject ("DistanceText").AddComponent<Text> ();
		foreach (string name in new [] { "Up", "Down", "Left", "Right", "Wheelie" }) 
		{
			GameObject button = new GameObject ("Button" + name);
			button.AddComponent<ControlButton> ();
			wheelieButton = button.AddComponent<Button> ();
		}
		// The bike starts below wheelie speed.
		wheelieButton.interactable = false;
		ui.leftButton = GameObject.Find ("ButtonLeft");
		ui.rightButton = GameObject.Find ("ButtonRight");

		engineSound = new GameObject ("PlayerSoundManager").AddComponent<AudioSource> ();
		engineSound.gameObject.AddComponent<PlayerSoundManager> ();
		effectsSound = new GameObject ("SoundManager").AddComponent<AudioSource> ();
		SoundManager sounds = effectsSound.gameObject.AddComponent<SoundManager> ();
		sounds.clipCrash = new AudioClip { name = "Crash" };
		sounds.clipTurbo = new AudioClip { name = "Turbo" };

		player = new GameObject ("Player");
		player.AddComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation;
		if (bike) 
		{
			BikeControl bikeControl = player.AddComponent<BikeControl> ();
			steeringColumn = new GameObject ("SteeringColumn").transform;
			bikeControl.steeringColumn = steeringColumn;
			bikeControl.driverRagDollPrefab = new GameObject ("DriverRagDoll");
			bikeControl.driverRagDollPrefab.AddComponent<Rigidbody> ();
			bikeControl.driverRagDollPrefab.SetActive (false);
		} 
		else 
		{
			player.AddComponent<CarControl> ();
		}

		ScoreManager score = new GameObject ("ScoreManager").AddComponent<ScoreManager> ();
		score.gameOverPanel = new GameObject ("GameOverPanel");
		gameOverText = score.scoreText = score.gameOverPanel.AddComponent<Text> ();
		score.gameOverPanel.SetActive (false);
		score.player = player.transform;

		GameObject mainCamera = new GameObject ("Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera> ();
		mainCamera.AddComponent<Animation> ();
		mainCamera.AddComponent<FollowTarget> ().target = player.transform;
	}
}
