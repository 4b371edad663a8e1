using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

// The start: does the engine's part. Builds the scene, then reads commands from standard input,
// one a line, feeding in touches, tilt, triggers and collisions and running frames.
int controlType = args.Length == 2 && (args[0] == "car" || args[0] == "bike") ? Array.IndexOf (new [] { "tilt", "touch" }, args[1]) : -1;
// Negative means a wrong argument count, an unknown vehicle or an unknown control, and the process
// exits with code 2.
if (controlType < 0) 
{
	Console.Error.WriteLine ("usage: dotnet run --project example -- <car|bike> <touch|tilt>");
	return 2;
}
// The tilt/touch index is cast straight to the enum, so that array's order must match the enum's
// values.
Scene scene = new Scene (args[0] == "bike", (CarControl.ControlType) controlType);
string[] tags = { "CrashBarrier", "Jump", "Car" };

string line;
while ((line = Console.ReadLine ()) != null) 
{
	string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	string name = words.Length == 2 ? words[1] : null;
	GameObject button = name != null ? GameObject.Find ("Button" + name) : null;
	try 
	{
		switch (words.FirstOrDefault ()) 
		{
		// Blank or all-space lines split into no words and are skipped without output.
		case null:
			break;
		// If no button of that name is found, for example a side button hidden in tilt mode, the
		// command falls through to the default case.
		case "press" when button != null:
			button.GetComponent<IPointerDownHandler> ().OnPointerDown (new PointerEventData ());
			break;
		case "release" when button != null:
			button.GetComponent<IPointerUpHandler> ().OnPointerUp (new PointerEventData ());
			break;
		case "tilt" when words.Length == 4:
			Input.acceleration = new Vector3 (float.Parse (words[1]), float.Parse (words[2]), float.Parse (words[3]));
			break;
		case "frames" when name != null:
			// A zero or negative count runs no frames but still prints the screen.
			for (int i = int.Parse (name); i > 0; i--) 
			{
				PlayerLoop.RunFrame ();
			}
			Console.WriteLine (Screen ());
			break;
		case "enter" when tags.Contains (name):
		case "exit" when tags.Contains (name):
			scene.Trigger (words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", name);
			break;
		case "hit" when tags.Contains (name):
			scene.Hit (name);
			break;
		default:
			Console.WriteLine ("unknown command or name: " + line);
			break;
		}
	} 
	catch (FormatException) 
	{
		Console.WriteLine ("not a number in: " + line);
	}
}
return 0;

// One line of what the screen and the speakers show.
string Screen () 
{
	UIManager ui = UIManager.instance;
	FollowTarget follow = Camera.main.GetComponent<FollowTarget> ();
	Transform player = scene.player.transform;
	string clips = string.Join (",", scene.effectsSound.oneShots.Select (c => c.name));
	// Clearing after reading means each printed line lists only the clips played since the
	// previous one.
	scene.effectsSound.oneShots.Clear ();
	string text = $"speed {ui.speedText.text} | distance {ui.distanceText.text} | x {player.position.x:0.00} rotation {Format (player.rotation)}";
	// The wheelie button is read only when a steering column exists.
	if (scene.steeringColumn != null) 
	{
		text += $" | column {Format (scene.steeringColumn.localRotation)} | wheelie button {(scene.wheelieButton.interactable ? "on" : "off")}";
	}
	text += $" | engine pitch {scene.engineSound.pitch:0.0} {(scene.engineSound.isPlaying ? "playing" : "paused")} | clips [{clips}]";
	text += $" | camera on {follow.target.gameObject.name} wheelie {follow.isWheelie} ragdoll {follow.isRagDoll} animation {Camera.main.GetComponent<Animation> ().lastPlayed}";
	text += $" | {GameController.instance.gameState}";
	return scene.gameOverText.gameObject.activeSelf ? text + " | game over: " + scene.gameOverText.text : text;
}

string Format (Quaternion q) 
{
	return $"({q.x:0.00}, {q.y:0.00}, {q.z:0.00}, {q.w:0.00})";
}
