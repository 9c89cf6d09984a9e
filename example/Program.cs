// Plays Unity's part: sets the build order, makes each scene's objects as the Inspector would, and
// turns the lines of standard input into taps, keys and frames.
using System;
using UnityEngine;

/// <summary>
/// Builds every scene in code and drives the engine from text commands; the button counter and the
/// Input flags are shared with the engine, so commands must run one after another.
/// </summary>
public static class Program {
	/// <summary>
	/// Seconds of game time in one frame: every command advances time in frames of this length, so
	/// wait 1 runs 50 frames.
	/// </summary>
	public const float step = 0.02f;
	/// <summary>
	/// Engine.Boot loads index 0, so the game starts at mainmenu; Application.LoadLevel looks names
	/// up here, and a name not listed is refused with a printed message.
	/// </summary>
	static readonly string[] buildOrder = { "mainmenu", "LevelSelect", "level1", "level2", "level3", "level4", "level5", "level6", "level7", "level8", "level9", "level10" };
	// Each button stands on a spot of its own, so a tap never falls on a button of the next scene.
	static int buttons;

	public static void Main () {
		Boot ();
		string line;
		// Stops at the end of input or once Application.Quit has set Engine.quit; any lines left
		// after that are not read.
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	/// <summary>
	/// The tests' constructor calls this too, so each test starts with an empty object list,
	/// cleared prefs, time scale 1 and mainmenu loaded.
	/// </summary>
	public static void Boot () {
		Engine.Boot (buildOrder, Build);
	}

	public static void Run (string line) {
		// Words are split on single spaces only, so an object whose name holds a space can't be
		// addressed.
		string[] words = line.Split (' ');
		GameObject go;
		switch (words[0]) {
		case "tap":
			if ((go = Named (words[1])) == null)
				return;
			// Named finds inactive objects too, but Physics.Raycast skips them, so tapping a
			// hidden button only runs the two frames.
			Input.mousePosition = go.transform.position;
			Input.mouseDown = true;
			// Press and release fall in separate frames because Engine.Frame clears the flags at
			// the end of each, so a tap takes 0.04 seconds of game time.
			Engine.Frame (step);
			Input.mouseUp = true;
			Engine.Frame (step);
			break;
		case "back":
			// escape is cleared after one frame as well, so each back is seen exactly once.
			Input.escape = true;
			Engine.Frame (step);
			break;
		case "wait":
			// Rounded to whole frames: 1 gives 50 frames, 0.02 gives 1, and a negative value runs
			// none.
			for (int i = (int)Math.Round (float.Parse (words[1]) / step); i > 0; i--)
				Engine.Frame (step);
			break;
		case "finish":
			// Outside a level no object is called game, so this only prints game not found.
			if ((go = Named ("game")) != null)
				go.GetComponent<GAMEStates> ().isfinish ();
			break;
		case "show":
			if ((go = Named (words[1])) == null)
				return;
			// The heading is the y Euler angle, which the Transform stub keeps from 0 up to 360.
			string shown = go.name + (go.activeSelf ? " active" : " inactive") + " at " + go.transform.position + " heading " + go.transform.eulerAngles.y;
			if (go.GetComponent<SpriteRenderer> () != null)
				shown += " colour " + go.GetComponent<SpriteRenderer> ().color;
			if (go.GetComponent<TextMesh> () != null)
				shown += " colour " + go.GetComponent<TextMesh> ().color + " text " + go.GetComponent<TextMesh> ().text;
			Console.WriteLine (shown);
			break;
		default:
			Console.WriteLine ("commands: tap NAME, back, wait SECONDS, finish, show NAME");
			break;
		}
	}

	static GameObject Named (string name) {
		// Searches every live object, active or not, and takes the first made, unlike
		// GameObject.Find, which skips inactive ones; on a miss it prints and returns null.
		GameObject go = Engine.objects.Find (o => o.name == name);
		if (go == null)
			Console.WriteLine (name + " not found");
		return go;
	}

	static GameObject Make (string name, float x, float y, float z) {
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, y, z);
		return go;
	}

	static GameObject Hidden (string name) {
		GameObject go = new GameObject (name);
		go.SetActive (false);
		return go;
	}

	// Blank art: a button is a sprite with a box that the taps' rays hit.
	static GameObject Button (string name) {
		// Buttons sit 2 units apart along x at y 0 and z 0, and the counter is never reset: the
		// first three menu buttons land at x 0, 2 and 4, and unit boxes leave a gap of 1 between
		// neighbours.
		GameObject go = Make (name, 2 * buttons++, 0, 0);
		go.AddComponent<SpriteRenderer> ();
		go.AddComponent<BoxCollider> ();
		return go;
	}

	static GameObject Solid (string name, float x, float y, float z) {
		GameObject go = Make (name, x, y, z);
		go.AddComponent<BoxCollider> ();
		return go;
	}

	// Cameras that cast the taps' rays stand at the origin's x and y, so a pointer is a button's position.
	static Camera Cam (string name, string tag) {
		// At z -10 the ray starts in front of every button and runs along +z, meeting a button's
		// box 9.5 units out.
		GameObject go = Make (name, 0, 0, -10);
		go.tag = tag;
		return go.AddComponent<Camera> ();
	}

	// The world stands at a height of 100, away from the buttons' rays.
	static void Build (string scene) {
		Console.WriteLine ("scene " + scene);
		if (scene == "mainmenu") {
			// The menu script gets this camera through its field, while the same camera carries
			// the MainCamera tag for Camera.main.
			Make ("menu", 0, 0, 0).AddComponent<ManuSceneScript> ().cam = Cam ("camera", "MainCamera");
			Button ("play");
			Button ("more");
			Button ("rate");
			GameObject dog = Make ("menudog", 0, 100, 0);
			dog.AddComponent<Animator> ();
			dog.AddComponent<CharacterController> ();
			dog.AddComponent<menuScript> ();
			Solid ("m1", 0, 101, 2);
			Make ("forever", 0, 0, 0).AddComponent<Forever> ();
		}
		else if (scene == "LevelSelect") {
			Cam ("camera", "MainCamera");
			LevelsScript select = Make ("levels", 0, 0, 0).AddComponent<LevelsScript> ();
			select.levels = new GameObject[10];
			// All ten level buttons start grey with their boxes off, so taps miss them until a
			// script changes them; the tests expect the unlocked ones to turn white.
			for (int i = 0; i < 10; i++) {
				select.levels[i] = Button ((i + 1).ToString ());
				select.levels[i].GetComponent<SpriteRenderer> ().color = Color.gray;
				select.levels[i].GetComponent<BoxCollider> ().enabled = false;
			}
			select.loading = Hidden ("loading");
			Button ("back");
		}
		else {
			// Every name not matched above, level1 to level10, builds this same level.
			GameObject game = Make ("game", 0, 0, 0);
			GAMEStates states = game.AddComponent<GAMEStates> ();
			ButtonsRaycasting raycasting = game.AddComponent<ButtonsRaycasting> ();
			GameTimer timer = game.AddComponent<GameTimer> ();
			// The uicam stays Untagged, and the object tagged testCamera at height 110 has no
			// Camera component, only a position and a tag.
			raycasting.uicam = Cam ("uicam", "Untagged");
			Make ("camera", 0, 110, -10).tag = "testCamera";
			states.failed = Hidden ("failed");
			states.pause = Hidden ("pausepanel");
			states.complete = Hidden ("complete");
			states.butttons = Make ("butttons", 0, 0, 0);
			// One loading object is given to both scripts.
			states.loading = raycasting.loading = Make ("loading", 0, 0, 0);
			raycasting.joystick = Hidden ("joystick");
			// A level's play, more and rate buttons take spots after all those made before, so
			// they never share one with the menu's.
			foreach (string name in new[] { "pause", "resume", "reply", "play", "menu", "next", "more", "rate", "rate-us" })
				Button (name);
			timer.timever = 60;
			timer.timetext = Make ("clock", 0, 0, 0).AddComponent<TextMesh> ();
			timer.timetext.color = Color.red;
			GameObject dog = Make ("dog", 0, 100, 0);
			Animator animator = dog.AddComponent<Animator> ();
			dog.AddComponent<CharacterController> ();
			charterscript runner = dog.AddComponent<charterscript> ();
			runner.run = new RuntimeAnimatorController (1, "run");
			runner.walk = new RuntimeAnimatorController (1, "walk");
			// jump holds its tag for 0.5 seconds and then stays on walk, as the Animator stub
			// keeps the last tag once the clip times run out; run and walk each have a single tag.
			runner.jump = new RuntimeAnimatorController (0.5f, "jump", "walk");
			// Assigning a different controller resets the Animator's time, so each swap starts
			// from its first tag.
			animator.runtimeAnimatorController = runner.run;
			// Only the obstacle carries the jump tag; m1 stands 3 above ground level at z 20, and
			// the wall spans x from -15 to 15 at z 40.
			Solid ("obstacle", 0, 101, 10).tag = "jump";
			Solid ("m1", 0, 103, 20);
			Solid ("wall", 0, 102, 40).GetComponent<BoxCollider> ().size = new Vector3 (30, 10, 1);
			// The wanderer starts 15 units short of the wall along z.
			GameObject wanderer = Make ("wanderer", 5, 100, 25);
			wanderer.AddComponent<CharacterController> ();
			wanderer.AddComponent<charterscript1> ();
		}
	}
}
