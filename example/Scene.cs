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


	/// <summary>
	/// Saves the control setting, as the game's menu would, then builds the scene.
	/// </summary>
	public Scene (bool bike, CarControl.ControlType controlType) 
	{
		PlayerPrefs.SetInt ("ControlType", (int) controlType);
		Time.deltaTime = 0.02f;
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


	/// <summary>
	/// The player enters or leaves a trigger with that tag.
	/// </summary>
	public void Trigger (string message, string tag) 
	{
		GameObject other = new GameObject (tag);
		other.tag = tag;
		player.SendMessage (message, other.AddComponent<Collider> ());
	}


	/// <summary>
	/// The player collides with an object of that tag, frozen in rotation like the traffic.
	/// </summary>
	public Rigidbody Hit (string tag) 
	{
		GameObject other = new GameObject (tag);
		other.tag = tag;
		Rigidbody body = other.AddComponent<Rigidbody> ();
		body.constraints = RigidbodyConstraints.FreezeRotation;
		player.SendMessage ("OnCollisionEnter", new Collision (other));
		return body;
	}
}
