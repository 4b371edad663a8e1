using UnityEngine;
using Xunit;

// The scene and the player loop are static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Drives runs through the scene that the start builds, as the start does.
/// </summary>
public class RunTests {

	Scene scene;


	CarControl Begin (bool bike, CarControl.ControlType controlType) 
	{
		// Tilt is static, so it is reset here or it would carry over from the previous test.
		Input.acceleration = new Vector3 (0.0f, 0.0f, 0.0f);
		scene = new Scene (bike, controlType);
		// One frame runs before returning, so the vehicle has already moved one step, to speed
		// times deltaTime.
		PlayerLoop.RunFrame ();
		return scene.player.GetComponent<CarControl> ();
	}


	static void Frames (int count) 
	{
		for (int i = 0; i < count; i++) 
		{
			PlayerLoop.RunFrame ();
		}
	}


	static void Press (string name, bool pressed = true) 
	{
		ControlButton button = GameObject.Find ("Button" + name).GetComponent<ControlButton> ();
		if (pressed) 
		{
			// Passes null event data, where the start passes a new PointerEventData.
			button.OnPointerDown (null);
		} 
		else 
		{
			button.OnPointerUp (null);
		}
	}


	static float Kmh (CarControl vehicle) 
	{
		// Converts metres per second to km/h: 13.89 m/s gives 50 km/h.
		return vehicle.speed.z * 3.6f;
	}


	/// <summary>
	/// Only x, y and z are compared.
	/// </summary>
	void AssertRotation (Quaternion expected) 
	{
		Quaternion rotation = scene.player.transform.rotation;
		Assert.Equal (expected.x, rotation.x, 0.01f);
		Assert.Equal (expected.y, rotation.y, 0.01f);
		Assert.Equal (expected.z, rotation.z, 0.01f);
	}


	[Fact]
	public void CarTouchAcceleratesBrakesSteersAndMovesForward () 
	{
		CarControl car = Begin (false, CarControl.ControlType.Touch);
		Assert.Equal (50.0f, Kmh (car), 0.1f);
		Assert.Equal (car.speed.z * Time.deltaTime, scene.player.transform.position.z, 0.01f);

		float speed = car.speed.z;
		Press ("Up");
		Frames (10);
		Assert.True (car.speed.z > speed);
		Assert.Equal (Kmh (car).ToString ("0") + " km/h", UIManager.instance.speedText.text);
		Assert.Equal (scene.player.transform.position.z.ToString ("0") + " m", UIManager.instance.distanceText.text);
		Assert.Equal (PlayerSoundManager.instance.pitchLow, scene.engineSound.pitch);

		speed = car.speed.z;
		Press ("Up", false);
		Frames (10);
		Assert.True (car.speed.z < speed);

		Press ("Down");
		Frames (100);
		// A hundred frames of braking end between 24.6 and 25 km/h, not at zero.
		Assert.InRange (Kmh (car), 24.6f, 25.0f);
		Press ("Down", false);

		Press ("Left");
		Frames (5);
		Assert.Equal (-car.xSpeed, car.speed.x);
		Assert.True (scene.player.transform.rotation.z < 0.0f);
		Press ("Left", false);
		Press ("Right");
		Frames (10);
		Assert.Equal (car.xSpeed, car.speed.x);
		Assert.True (scene.player.transform.rotation.z > 0.0f);

		// Accelerating keeps the steering's turn and lean, and steering the nose-up tilt.
		Press ("Up");
		Frames (50);
		AssertRotation (Quaternion.Euler (-5.0f, 15.0f, 10.0f));
	}


	[Fact]
	public void CarTiltHidesSideButtonsAndSteersByTilt () 
	{
		CarControl car = Begin (false, CarControl.ControlType.Tilt);
		Assert.Null (GameObject.Find ("ButtonLeft"));
		Assert.Null (GameObject.Find ("ButtonRight"));

		Input.acceleration = new Vector3 (0.5f, 0.0f, -0.8f);
		Frames (5);
		// Tilt x of 0.5 gives a sideways speed of 15 × 0.5 = 7.5.
		Assert.Equal (15.0f * 0.5f, car.speed.x, 0.001f);
		Assert.True (scene.player.transform.rotation.z > 0.0f);
		Press ("Up");
		Frames (50);
		AssertRotation (Quaternion.Euler (-5.0f, 15.0f * 0.5f, 10.0f * 0.5f));

		Input.acceleration = new Vector3 (0.02f, 0.0f, -1.0f);
		Frames (1);
		// A tilt this small gives no sideways speed at all.
		Assert.Equal (0.0f, car.speed.x);

		Input.acceleration = new Vector3 (3.0f, 0.0f, -4.0f);
		Frames (1);
		// (3, 0, -4) has length 5 and normalizes to (0.6, 0, -0.8), so the sideways speed is 15 ×
		// 0.6 = 9.
		Assert.Equal (15.0f * 0.6f, car.speed.x, 0.001f);
	}


	[Fact]
	public void CrashBarrierBlocksAcceleratingAndBrakesUntilLeft () 
	{
		CarControl car = Begin (false, CarControl.ControlType.Touch);
		Press ("Up");
		scene.Trigger ("OnTriggerEnter", "CrashBarrier");
		float speed = car.speed.z;
		Frames (10);
		// While on the barrier, each frame takes brakeStep + 0.02 off the speed, even with Up
		// held.
		Assert.Equal (speed - 10 * (car.brakeStep + 0.02f), car.speed.z, 0.001f);

		scene.Trigger ("OnTriggerExit", "CrashBarrier");
		speed = car.speed.z;
		Frames (10);
		Assert.True (car.speed.z > speed);
	}


	[Fact]
	public void JumpBoostsForFourSecondsAndStacksUpTo250 () 
	{
		CarControl car = Begin (false, CarControl.ControlType.Touch);
		Rigidbody body = scene.player.GetComponent<Rigidbody> ();
		scene.Trigger ("OnTriggerExit", "Jump");
		// Each jump adds 20 km/h: 50 becomes 70, then 90.
		Assert.Equal (70.0f, Kmh (car), 0.1f);
		Assert.Equal ("Turbo", Assert.Single (scene.effectsSound.oneShots).name);
		Assert.Equal (RigidbodyConstraints.None, body.constraints);
		Frames (10);
		Assert.Equal (RigidbodyConstraints.None, body.constraints);
		Frames (5);
		// Rotation stays free for 10 frames after the jump and is frozen again by frame 15.
		Assert.Equal (RigidbodyConstraints.FreezeRotation, body.constraints);

		scene.Trigger ("OnTriggerExit", "Jump");
		Assert.Equal (90.0f, Kmh (car), 0.1f);
		for (int i = 0; i < 20; i++) 
		{
			scene.Trigger ("OnTriggerExit", "Jump");
		}
		// Twenty more jumps stop between 250 and 270 km/h instead of stacking to 490.
		Assert.InRange (Kmh (car), 250.0f, 270.0f);

		// The last boost is still on after 195 frames and gone 10 frames later, leaving about 105
		// km/h.
		Frames (195);
		Assert.True (car.speed.z > car.maxSpeed);
		Frames (10);
		Assert.InRange (Kmh (car), 104.0f, 105.01f);
	}


	[Fact]
	public void HittingACarEndsTheRun () 
	{
		CarControl car = Begin (false, CarControl.ControlType.Touch);
		Frames (10);
		Rigidbody other = scene.Hit ("Car");
		Assert.Equal (GameController.GameState.GameOver, GameController.instance.gameState);
		Assert.Equal ("Crash", Assert.Single (scene.effectsSound.oneShots).name);
		Assert.False (scene.engineSound.isPlaying);
		Assert.Equal ("CameraShake", Camera.main.GetComponent<Animation> ().lastPlayed);
		Assert.Equal (RigidbodyConstraints.None, other.constraints);
		Assert.True (scene.gameOverText.gameObject.activeSelf);
		Vector3 position = scene.player.transform.position;
		Assert.Equal (position.z.ToString ("0") + " m", scene.gameOverText.text);

		float speed = car.speed.z;
		Press ("Up");
		Frames (10);
		// After game over, input is ignored and neither position nor speed changes.
		Assert.Equal (position, scene.player.transform.position);
		Assert.Equal (speed, car.speed.z);

		// A second hit plays no new crash clip and leaves the other car's constraints frozen.
		other = scene.Hit ("Car");
		Assert.Single (scene.effectsSound.oneShots);
		Assert.Equal (RigidbodyConstraints.FreezeRotation, other.constraints);
	}


	[Fact]
	public void BikeLeansTheOtherWayAndTurnsItsSteeringColumn () 
	{
		CarControl bike = Begin (true, CarControl.ControlType.Touch);
		// The bike starts at 52.5 km/h.
		Assert.Equal (105.0f / 2.0f, Kmh (bike), 0.1f);
		Press ("Right");
		Frames (5);
		Assert.Equal (bike.xSpeed, bike.speed.x);
		Assert.True (scene.player.transform.rotation.z < 0.0f);
		Assert.True (scene.steeringColumn.localRotation.y > 0.0f);

		bike = Begin (true, CarControl.ControlType.Tilt);
		Input.acceleration = new Vector3 (0.5f, 0.0f, -0.8f);
		Frames (5);
		Assert.Equal (15.0f * 0.5f, bike.speed.x, 0.001f);
		Assert.True (scene.player.transform.rotation.z < 0.0f);
		Assert.True (scene.steeringColumn.localRotation.y > 0.0f);
		Press ("Up");
		Frames (50);
		AssertRotation (Quaternion.Euler (-5.0f, 18.0f * 0.5f, -18.0f * 0.5f));
	}


	[Fact]
	public void WheelieFromEightyKmhWhileHeld () 
	{
		CarControl bike = Begin (true, CarControl.ControlType.Touch);
		FollowTarget follow = Camera.main.GetComponent<FollowTarget> ();
		Press ("Wheelie");
		Press ("Right");
		Frames (10);
		Assert.False (scene.wheelieButton.interactable);
		Assert.False (follow.isWheelie);
		// Below 80 km/h the wheelie is refused and steering keeps its full 5.
		Assert.Equal (5.0f, bike.speed.x);

		// Two jumps take the bike from 52.5 to 92.5 km/h, over the 80 km/h threshold.
		scene.Trigger ("OnTriggerExit", "Jump");
		scene.Trigger ("OnTriggerExit", "Jump");
		Frames (10);
		Assert.True (scene.wheelieButton.interactable);
		Frames (5);
		Assert.True (follow.isWheelie);
		Assert.True (scene.player.transform.rotation.x < -0.05f);
		// During a wheelie, sideways speed drops from 5 to 1.
		Assert.Equal (1.0f, bike.speed.x);
		Frames (30);
		AssertRotation (Quaternion.Euler (-25.0f, 6.0f, -6.0f));

		Press ("Wheelie", false);
		Frames (2);
		Assert.False (follow.isWheelie);
		Assert.Equal (5.0f, bike.speed.x);

		Press ("Wheelie");
		Frames (1);
		Assert.True (follow.isWheelie);
		Press ("Down");
		Frames (50);
		Assert.True (Kmh (bike) < 80.0f);
		Assert.False (scene.wheelieButton.interactable);
		Assert.False (follow.isWheelie);
	}


	[Fact]
	public void BikeCrashThrowsTheDriver () 
	{
		Begin (true, CarControl.ControlType.Touch);
		Frames (10);
		Vector3 position = scene.player.transform.position;
		scene.Hit ("Car");
		FollowTarget follow = Camera.main.GetComponent<FollowTarget> ();
		Assert.NotEqual (scene.player.transform, follow.target);
		Assert.True (follow.target.gameObject.activeSelf);
		// The driver is thrown from 3 units above the crash point, at the same z, moving
		// backwards.
		Assert.Equal (position.y + 3.0f, follow.target.position.y);
		Assert.Equal (position.z, follow.target.position.z);
		Assert.True (follow.target.GetComponent<Rigidbody> ().velocity.z < 0.0f);
		Assert.True (follow.isRagDoll);
		Assert.Equal (GameController.GameState.GameOver, GameController.instance.gameState);
	}
}
