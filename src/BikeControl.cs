/*
 * Drives the player's bike on top of the inherited car logic, where speed.x is side speed and
 * speed.z forward speed in m/s. Update handles input every frame and, every tenth frame, refreshes
 * engine pitch, the speed and distance readouts and whether the wheelie button can be used.
 * Holding that button calls Wheelie each frame, which pitches the bike back and swaps in a slower
 * side speed. Dropping below the wheelie speed or releasing the button ends it. Hitting an object
 * tagged Car throws a hidden ragdoll driver, hands the camera to it and ends the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class BikeControl : CarControl {

	public static BikeControl instance;
	public GameObject driverRagDollPrefab;

	private GameObject driverRagDoll;
	private Rigidbody rigidbodyRagDoll;

	// bike parts
	public Transform steeringColumn;


	// bike buttons
	protected ControlButton wheelieButton;
	protected Button wheelieButtonUI;

	[HideInInspector] public bool isWheelieActive;

	/// <summary>
	/// Captured in Awake after any tilt scaling, so ending a wheelie restores the scaled side speed
	/// and not the inspector value.
	/// </summary>
	private float xSpeedOriginal;


	public bool isCrossBike;

	// vehicle extra attribs
	private float rotationSteeringY = 5.0f;
	private float rotationWheelieX = 25.0f;
	/// <summary>
	/// Set in km/h and converted in Awake: 80 / 3.6 ≈ 22.2 m/s is the forward speed at which the
	/// wheelie button is enabled.
	/// </summary>
	private float minSpeedToWheelie = 80.0f;
	private float xSpeedOnWheelie = 1.0f;
	private float rotationSpeedWheelie = 10.0f;


	void Awake () 
	{
		instance = this;
		controlType = GameData.GetControlType ();

		// Speeds are set in km/h and converted once to m/s, the unit of speed.z. With the default
		// maxSpeed of 105 this gives about 29.2 m/s, so medium is about 14.6 and high about 19.4
		// m/s. The bike starts at medium speed.
		minSpeed = minSpeed / 3.6f;
		maxSpeed = maxSpeed / 3.6f;

		// turbo speeds
		turboSpeedBoost = turboSpeedBoost / 3.6f;
		maxSpeedWithTurbo = maxSpeedWithTurbo / 3.6f;

		// set speed for wheelie
		minSpeedToWheelie = minSpeedToWheelie / 3.6f;

		rigidbodyObj = gameObject.GetComponent<Rigidbody> ();
		mediumSpeed = maxSpeed / 2.0f;
		highSpeed = (maxSpeed / 3.0f) * 2.0f;

		speed = new Vector3 (0.0f, 0.0f, mediumSpeed);
		rotationSpeed = 5.0f;
		rotationAngleZ = 6.0f;
		rotationAngleY = 6.0f;
		rotationSteeringY = 10.0f;

		// Under tilt all angles and side speeds are tripled, for example lean 6 to 18 degrees,
		// steering 10 to 30 and wheelie side speed 1 to 3. Tilt code multiplies them by an
		// accelerometer x that stays within -1..1.
		if (controlType == ControlType.Tilt) 
		{
			rotationAngleZ = rotationAngleZ * 3.0f;
			rotationAngleY = rotationAngleY * 3.0f;
			rotationSteeringY = rotationSteeringY * 3.0f;
			xSpeed = xSpeed * 3.0f;
			xSpeedOnWheelie = xSpeedOnWheelie * 3.0f;
		}

		xSpeedOriginal = xSpeed;

		driverRagDoll = Instantiate (driverRagDollPrefab);
		rigidbodyRagDoll = driverRagDoll.GetComponent<Rigidbody> ();
		driverRagDoll.SetActive (false);
	}


	protected override void Init () 
	{
		if (controlType == ControlType.Tilt) 
		{
			UIManager.instance.SetControlTypeToTilt ();

			upButton = GameObject.Find ("ButtonUp").GetComponent<ControlButton> ();
			downButton = GameObject.Find ("ButtonDown").GetComponent<ControlButton> ();
			wheelieButton = GameObject.Find ("ButtonWheelie").GetComponent<ControlButton> ();
			wheelieButtonUI = GameObject.Find ("ButtonWheelie").GetComponent<Button> ();
		} 
		else 
		{
			UIManager.instance.SetControlTypeToTouch ();

			leftButton = GameObject.Find ("ButtonLeft").GetComponent<ControlButton> ();
			rightButton = GameObject.Find ("ButtonRight").GetComponent<ControlButton> ();
			upButton = GameObject.Find ("ButtonUp").GetComponent<ControlButton> ();
			downButton = GameObject.Find ("ButtonDown").GetComponent<ControlButton> ();
			wheelieButton = GameObject.Find ("ButtonWheelie").GetComponent<ControlButton> ();
			wheelieButtonUI = GameObject.Find ("ButtonWheelie").GetComponent<Button> ();
		}
	}


	void Update () 
	{
		if (GameController.instance.gameState != GameController.GameState.Running) 
		{
			return;
		}


		CheckUIButtonsAndTilt ();

		frames++;

		if (frames >= 10) 
		{
			frames = 0;
			currentSpeed = speed.z;

			if (currentSpeed < mediumSpeed) 
			{
				PlayerSoundManager.instance.UpdatePitchToLow ();					
			} 
			else if (currentSpeed >= mediumSpeed && currentSpeed < highSpeed) 
			{
				PlayerSoundManager.instance.UpdatePitchToNormal ();
			} 
			else if (currentSpeed >= highSpeed) 
			{
				PlayerSoundManager.instance.UpdatePitchToFast ();
			}

			UIManager.instance.UpdateSpeed (currentSpeed);
			UIManager.instance.UpdateDistance (transform.position.z);

			// toggle wheelie with speed
			if (currentSpeed >= minSpeedToWheelie) {
				wheelieButtonUI.interactable = true;
			} else if(currentSpeed < minSpeedToWheelie && isWheelieActive) {
				wheelieButtonUI.interactable = false;
				Wheelie (false);
			} else {
				wheelieButtonUI.interactable = false;
			}
		}

		if (turboEffect) 
		{
			turboTimer -= Time.deltaTime;

			if (turboTimer <= 0.0f) 
			{
				turboEffect = false;
				RemoveTurboSpeedBoost ();
			}
		}
	}


	void OnCollisionEnter (Collision collision) 
	{
		if (GameController.instance.gameState == GameController.GameState.GameOver) 
		{
			return;
		}

		if (collision.gameObject.tag == "Car") 
		{
			// The ragdoll, created disabled in Awake, appears 3 units above the bike with its
			// rotation. It is pushed against the bike's physics velocity with force speed.z × 700,
			// which is 14000 at 20 m/s. The camera then follows it, and GameOver makes later hits
			// return early.
			rigidbodyRagDoll.constraints = RigidbodyConstraints.None;
			driverRagDoll.transform.position = new Vector3 (transform.position.x, transform.position.y + 3.0f, transform.position.z);
			driverRagDoll.transform.rotation = transform.rotation;

			float calculatedForce = speed.z * 700.0f;
			driverRagDoll.SetActive (true);
			rigidbodyRagDoll.AddForce (-rigidbodyObj.velocity.normalized * calculatedForce);
			Camera.main.GetComponent<FollowTarget> ().target = driverRagDoll.transform;
			Camera.main.GetComponent<FollowTarget> ().isRagDoll = true;
			Camera.main.GetComponent<Animation> ().Play ("CameraShake");

			PlayerSoundManager.instance.Pause ();		
			SoundManager.instance.PlayClipCrash ();
			GameController.instance.gameState = GameController.GameState.GameOver;
			ScoreManager.instance.SetGameOver ();
		}
	}


	/// <summary>
	/// Runs every frame while the button is held, so each call covers only a fraction, deltaTime ×
	/// 10, of the way to the -25 degree pitch; at 60 fps that is about a sixth of the remaining
	/// angle. Ending a wheelie restores the side speed and takes one such step back toward level.
	/// The camera is told the state either way.
	/// </summary>
	private void Wheelie(bool isActive) 
	{
		isWheelieActive = isActive;


		if (isActive) {
			xSpeed = xSpeedOnWheelie;
			rigidbodyObj.rotation = Quaternion.Slerp (rigidbodyObj.rotation, Quaternion.Euler (-rotationWheelieX, rigidbodyObj.rotation.eulerAngles.y, rigidbodyObj.rotation.eulerAngles.z), (Time.deltaTime * rotationSpeedWheelie));
		} else {
			xSpeed = xSpeedOriginal;
			rigidbodyObj.rotation = Quaternion.Lerp (rigidbodyObj.rotation, Quaternion.Euler (0.0f, rigidbodyObj.rotation.eulerAngles.y, rigidbodyObj.rotation.eulerAngles.z), Time.deltaTime * rotationSpeedWheelie);
		}

		Camera.main.GetComponent<FollowTarget> ().isWheelie = isWheelieActive;
	}


	/// <summary>
	/// Same scheme as the car, but with the opposite lean sign: moving right targets Z =
	/// -rotationAngleZ. The steering column also turns about its local Y, and both ease back to
	/// zero when there is no side speed.
	/// </summary>
	protected override void ChangeVehicleRotation() 
	{
		if (speed.x > 0.0f) 
		{
			rigidbodyObj.rotation = Quaternion.Slerp (rigidbodyObj.rotation, Quaternion.Euler (rigidbodyObj.rotation.eulerAngles.x, rotationAngleY, -rotationAngleZ), (Time.deltaTime * rotationSpeed));
			steeringColumn.localRotation = Quaternion.Slerp (steeringColumn.localRotation, Quaternion.Euler (steeringColumn.localRotation.eulerAngles.x, rotationSteeringY, steeringColumn.localRotation.eulerAngles.z), (Time.deltaTime * rotationSpeed));
		} 
		else if (speed.x < 0.0f)
		{
			rigidbodyObj.rotation = Quaternion.Slerp (rigidbodyObj.rotation, Quaternion.Euler (rigidbodyObj.rotation.eulerAngles.x, -rotationAngleY, rotationAngleZ), (Time.deltaTime * rotationSpeed));
			steeringColumn.localRotation = Quaternion.Slerp (steeringColumn.localRotation, Quaternion.Euler (steeringColumn.localRotation.eulerAngles.x, -rotationSteeringY, steeringColumn.localRotation.eulerAngles.z), (Time.deltaTime * rotationSpeed));
		} 
		else
		{
			rigidbodyObj.rotation = Quaternion.Lerp (rigidbodyObj.rotation, Quaternion.Euler (0.0f, 0.0f, 0.0f), (Time.deltaTime * rotationSpeed));
			steeringColumn.localRotation = Quaternion.Lerp (steeringColumn.localRotation, Quaternion.Euler (0.0f, 0.0f, 0.0f), (Time.deltaTime * rotationSpeed));
		}
	}


	/// <summary>
	/// Targets scale with the reading; under tilt, x = 0.5 gives yaw 9, lean -9 and steering 15
	/// degrees.
	/// </summary>
	protected override void ChangeVehicleRotationOnTilt(float accelerationX)
	{
		rigidbodyObj.rotation = Quaternion.Slerp (rigidbodyObj.rotation, Quaternion.Euler (rigidbodyObj.rotation.eulerAngles.x, accelerationX * rotationAngleY, accelerationX * -rotationAngleZ), rotationSpeed * Time.deltaTime);
		steeringColumn.localRotation = Quaternion.Slerp (steeringColumn.localRotation, Quaternion.Euler (steeringColumn.localRotation.eulerAngles.x, accelerationX * rotationSteeringY, steeringColumn.localRotation.eulerAngles.z), Time.deltaTime * rotationSpeed);
	}


	protected override void CheckUIButtonsAndTilt() 
	{
		if (controlType == ControlType.Tilt) 
		{
			acceleration = Input.acceleration;

			// A reading longer than 1 is scaled to unit length. Up to 0.025 on x counts as level
			// and centres the bike. Otherwise side speed is xSpeed × x, which during a wheelie
			// uses the slower wheelie value.
			if (acceleration.sqrMagnitude > 1.0f) 
			{
				acceleration.Normalize ();
			}

			absoluteAcceleration = Mathf.Abs (acceleration.x);

			if (absoluteAcceleration <= 0.025f) 
			{
				MoveStraight ();
			} 
			else 
			{
				speed = new Vector3 (xSpeed * acceleration.x, 0.0f, speed.z);
			}

			ChangeVehicleRotationOnTilt (acceleration.x);
		} 
		else
		{
			if (leftButton.isPressed) 
			{
				MoveLeft ();
			} 
			else if (rightButton.isPressed) 
			{
				MoveRight ();
			} 
			else 
			{
				MoveStraight ();
			}

			ChangeVehicleRotation ();
		}


		if (upButton.isPressed && !crashBarrierCollision) 
		{			
			Accelerate ();
		} 
		else if (downButton.isPressed) 
		{			
			Brake ();
		}


		if (crashBarrierCollision) 
		{			
			Brake ();
		}


		if (!turboEffect) 
		{			
			Decelerate ();
		}


		// A wheelie starts only while the button is both held and enabled by the speed check. On
		// release it is ended just once, because isWheelieActive is false from then on.
		if (wheelieButton.isPressed && wheelieButtonUI.interactable) {
			Wheelie (true);
		} else if (isWheelieActive && !wheelieButton.isPressed) {
			Wheelie (false);
		}
	}
}
