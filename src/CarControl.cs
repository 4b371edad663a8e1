/*
 * Moves the player's vehicle with a velocity vector, speed, whose z is forward speed in m/s and x
 * is side speed, applied to the rigidbody in FixedUpdate. Update reads buttons or the
 * accelerometer through CheckUIButtonsAndTilt, which sets x and nudges z. Every tenth frame it
 * also updates engine pitch and the speed and distance readouts. Trigger zones tagged CrashBarrier
 * force braking, leaving a Jump zone launches the vehicle into a timed turbo, and hitting a Car
 * ends the game. Virtual Init, rotation and input methods let subclasses supply their own
 * controls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CarControl : MonoBehaviour {

	public static CarControl instance;

	public enum ControlType { Tilt = 0, Touch = 1 };

	protected Rigidbody rigidbodyObj;

	public float xSpeed = 5.0f;

	[HideInInspector] public Vector3 speed;
	protected float currentSpeed;
	/// <summary>
	/// Set in km/h and divided by 3.6 in Awake; 25 becomes about 6.9 m/s, the floor where Brake and
	/// Decelerate stop.
	/// </summary>
	protected float minSpeed = 25.0f;

	public float maxSpeed = 105.0f;
	/// <summary>
	/// Per-call changes to speed.z in m/s, applied once per rendered frame and not scaled by
	/// deltaTime.
	/// </summary>
	protected float decelerateStep = 0.02f;
	public float accelerationStep = 0.04f;
	public float brakeStep = 0.1f;

	public ControlType controlType = ControlType.Touch;

	protected ControlButton leftButton;
	protected ControlButton rightButton;
	protected ControlButton upButton;
	protected ControlButton downButton;

	[HideInInspector] public float mediumSpeed;
	[HideInInspector] public float highSpeed;
	protected float absoluteAcceleration;
	protected Vector3 acceleration;

	protected bool crashBarrierCollision;

	protected float rotationSpeed = 5.0f;
	protected float rotationAngleZ = 10.0f;
	protected float rotationAngleY = 15.0f;
	protected float rotationAngleX = 5.0f;

	protected float turboSpeedBoost = 20.0f;
	protected float maxSpeedWithTurbo = 250.0f;
	/// <summary>
	/// Stays true while turboTimer counts down from turboTimeLimit in Update; while true,
	/// Decelerate is skipped.
	/// </summary>
	protected bool turboEffect;
	protected float turboTimer;
	protected float turboTimeLimit = 4.0f;

	protected int frames;


	void Awake () 
	{		
		instance = this;
		controlType = GameData.GetControlType ();

		minSpeed = minSpeed / 3.6f;
		maxSpeed = maxSpeed / 3.6f;

		// turbo speeds
		turboSpeedBoost = turboSpeedBoost / 3.6f;
		maxSpeedWithTurbo = maxSpeedWithTurbo / 3.6f;

		rigidbodyObj = gameObject.GetComponent<Rigidbody> ();
		speed = new Vector3 (0.0f, 0.0f, 13.888888888888888888888888888889f); // 50 kmph in mps
		// With the default 105 km/h (29.2 m/s) maximum, medium is about 14.6 and high about 19.4
		// m/s. These values split engine pitch into three bands.
		mediumSpeed = maxSpeed / 2.0f;
		highSpeed = (maxSpeed / 3.0f) * 2.0f;

		if (controlType == ControlType.Tilt) {			
			xSpeed = xSpeed * 3.0f;
		}
	}


	void Start () 
	{
		Init ();
	}


	/// <summary>
	/// Buttons are found by GameObject name, so the scene needs ButtonUp and ButtonDown, plus
	/// ButtonLeft and ButtonRight for touch, each with a ControlButton.
	/// </summary>
	protected virtual void Init () 
	{
		if (controlType == ControlType.Tilt) 
		{
			UIManager.instance.SetControlTypeToTilt ();
			upButton = GameObject.Find ("ButtonUp").GetComponent<ControlButton> ();
			downButton = GameObject.Find ("ButtonDown").GetComponent<ControlButton> ();
		} 
		else 
		{
			UIManager.instance.SetControlTypeToTouch ();
			leftButton = GameObject.Find ("ButtonLeft").GetComponent<ControlButton> ();
			rightButton = GameObject.Find ("ButtonRight").GetComponent<ControlButton> ();
			upButton = GameObject.Find ("ButtonUp").GetComponent<ControlButton> ();
			downButton = GameObject.Find ("ButtonDown").GetComponent<ControlButton> ();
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


	void FixedUpdate () 
	{
		if (GameController.instance.gameState == GameController.GameState.Running) 
		{
			// Inside FixedUpdate Time.deltaTime is the fixed step, so at 0.02 s and 20 m/s forward
			// the body moves 0.4 units per step.
			rigidbodyObj.MovePosition (rigidbodyObj.position + speed * Time.deltaTime);
		}
	}


	void OnCollisionEnter (Collision collision) 
	{
		if (GameController.instance.gameState == GameController.GameState.GameOver) 
		{
			return;
		}

		// Both bodies lose their constraints and get a torque along their own velocity direction
		// of size speed.z × 1000 as a velocity change. GameOver then makes later hits return
		// early.
		if (collision.gameObject.tag == "Car") 
		{
			rigidbodyObj.constraints = RigidbodyConstraints.None;
			collision.rigidbody.constraints = RigidbodyConstraints.None;

			float calculatedForce = speed.z * 1000.0f;
			rigidbodyObj.AddTorque (rigidbodyObj.velocity.normalized * calculatedForce, ForceMode.VelocityChange);
			collision.rigidbody.AddTorque (collision.rigidbody.velocity.normalized * calculatedForce, ForceMode.VelocityChange);
			Camera.main.GetComponent<Animation> ().Play ("CameraShake");

			PlayerSoundManager.instance.Pause ();			
			SoundManager.instance.PlayClipCrash ();
			GameController.instance.gameState = GameController.GameState.GameOver;
			ScoreManager.instance.SetGameOver ();
		}
	}


	void OnTriggerEnter (Collider col) 
	{
		if (col.tag == "CrashBarrier") 
		{
			crashBarrierCollision = true;
		}
	}


	void OnTriggerExit (Collider col) 
	{
		if (col.tag == "CrashBarrier") 
		{
			crashBarrierCollision = false;
		} 
		else if (col.tag == "Jump") 
		{
			turboEffect = true;
			turboTimer = turboTimeLimit;

			rigidbodyObj.constraints = RigidbodyConstraints.None;
			float calculatedForce = speed.z * 500.0f;
			rigidbodyObj.AddForce (new Vector3(0.0f, 0.25f, 1.0f) * calculatedForce);

			SoundManager.instance.PlayClipTurbo ();
			AddTurboSpeedBoost ();
			StartCoroutine (RestoreRigidbodyConstraints ());
		}
	}


	/// <summary>
	/// The loop counts down one frame at a time until the timer drops below zero, so the freeze
	/// lands after at least 0.25 s.
	/// </summary>
	IEnumerator RestoreRigidbodyConstraints ()
	{
		float timer = 0.25f;


		while (timer >= 0.0f) 
		{
			timer -= Time.deltaTime;
			yield return 0;
		}

		rigidbodyObj.constraints = RigidbodyConstraints.FreezeRotation;
	}


	protected void MoveLeft () 
	{
		speed = new Vector3 (-xSpeed, 0.0f, speed.z);
	}

	protected void MoveRight () 
	{
		speed = new Vector3 (xSpeed, 0.0f, speed.z);
	}

	protected void MoveStraight () 
	{
		speed = new Vector3 (0.0f, 0.0f, speed.z);
		rigidbodyObj.rotation = Quaternion.Lerp (rigidbodyObj.rotation, Quaternion.Euler (0.0f, 0.0f, 0.0f), Time.deltaTime * rotationSpeed);
	}

	protected void Accelerate () 
	{
		// The check comes before the step, so speed.z can end one accelerationStep above maxSpeed.
		// The nose pitches back only while the vehicle is at least 1 m/s below the maximum.
		if (speed.z <= maxSpeed) 
		{		
			speed = new Vector3 (speed.x, 0.0f, speed.z + accelerationStep);
		}

		if (speed.z <= maxSpeed - 1.0f) 
		{
			rigidbodyObj.rotation = Quaternion.Slerp (rigidbodyObj.rotation, Quaternion.Euler (-rotationAngleX, rigidbodyObj.rotation.eulerAngles.y, rigidbodyObj.rotation.eulerAngles.z), (Time.deltaTime * rotationSpeed));
		}
	}

	protected void Brake () 
	{
		if (speed.z > minSpeed) 
		{
			speed = new Vector3 (speed.x, 0.0f, speed.z - brakeStep);
			rigidbodyObj.rotation = Quaternion.Slerp (rigidbodyObj.rotation, Quaternion.Euler (rotationAngleX, rigidbodyObj.rotation.eulerAngles.y, rigidbodyObj.rotation.eulerAngles.z), (Time.deltaTime * rotationSpeed));
		}
	}

	protected void Decelerate () 
	{
		if (speed.z > minSpeed) 
		{
			speed = new Vector3 (speed.x, 0.0f, speed.z - decelerateStep);
		}
	}

	/// <summary>
	/// Checked before adding, so with the defaults (5.6 m/s boost, 69.4 m/s cap) a jump at 68 m/s
	/// ends at about 73.6. RemoveTurboSpeedBoost later clamps anything above maxSpeed.
	/// </summary>
	protected void AddTurboSpeedBoost () 
	{
		if (speed.z < maxSpeedWithTurbo) 
		{
			speed = new Vector3 (speed.x, 0.0f, speed.z + turboSpeedBoost);
		}
	}


	protected void RemoveTurboSpeedBoost () 
	{
		if (speed.z > maxSpeed) 
		{
			speed = new Vector3 (speed.x, 0.0f, maxSpeed);
		}
	}


	protected virtual void ChangeVehicleRotation() 
	{
		if (speed.x > 0.0f) 
		{
			rigidbodyObj.rotation = Quaternion.Slerp (rigidbodyObj.rotation, Quaternion.Euler (rigidbodyObj.rotation.eulerAngles.x, rotationAngleY, rotationAngleZ), (Time.deltaTime * rotationSpeed));			
		} 
		else if (speed.x < 0.0f)
		{
			rigidbodyObj.rotation = Quaternion.Slerp (rigidbodyObj.rotation, Quaternion.Euler (rigidbodyObj.rotation.eulerAngles.x, -rotationAngleY, -rotationAngleZ), (Time.deltaTime * rotationSpeed));
		} 
		else
		{
			rigidbodyObj.rotation = Quaternion.Lerp (rigidbodyObj.rotation, Quaternion.Euler (0.0f, 0.0f, 0.0f), (Time.deltaTime * rotationSpeed));
		}
	}


	protected virtual void ChangeVehicleRotationOnTilt(float accelerationX)
	{
		rigidbodyObj.rotation = Quaternion.Slerp (rigidbodyObj.rotation, Quaternion.Euler (rigidbodyObj.rotation.eulerAngles.x, accelerationX * rotationAngleY, accelerationX * rotationAngleZ), rotationSpeed * Time.deltaTime);
	}


	protected virtual void CheckUIButtonsAndTilt() 
	{
		if (controlType == ControlType.Tilt) 
		{
			acceleration = Input.acceleration;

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
			} else if (rightButton.isPressed) 
			{
				MoveRight ();
			} else 
			{
				MoveStraight ();
			}

			ChangeVehicleRotation ();
		}

		// Up is ignored while on a crash barrier, where Brake runs every frame, twice if down is
		// held. Outside turbo Decelerate also runs, so holding up with the default steps gains
		// 0.04 − 0.02 = 0.02 m/s per frame.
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
	}
}
