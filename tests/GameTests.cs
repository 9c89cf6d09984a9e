/*
 * Plays the game through Program.Run's text commands and checks what the scripts leave in the
 * object list, PlayerPrefs, Time, AudioListener and the captured console output. Each test gets a
 * new instance whose constructor points Console output at its own StringWriter and calls
 * Program.Boot, so every test starts on mainmenu with empty prefs. Where a command can't reach a
 * state between frames or set a value, a test steps Engine.Frame, sets Input or writes fields by
 * hand. Positions and headings are read from the live objects after whole frames of Program.step.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Holds every line printed since this test's Boot, including the scene and open lines.
	/// </summary>
	StringWriter log = new StringWriter ();

	public GameTests () {
		Console.SetOut (log);
		Program.Boot ();
	}

	static void Run (params string[] lines) {
		foreach (string line in lines)
			Program.Run (line);
	}

	static GameObject Get (string name) { return Engine.objects.Find (go => go.name == name); }
	static Color Colour (string name) { return Get (name).GetComponent<SpriteRenderer> ().color; }
	static Vector3 Position (string name) { return Get (name).transform.position; }
	static float Heading (string name) { return Get (name).transform.eulerAngles.y; }

	[Fact]
	public void MainMenuOpensLevelSelectAndStoresAndQuits () {
		// more and rate only print open lines through the OpenURL stub.
		Run ("tap more", "tap rate");
		Assert.Contains ("open market://search?q=pub:Example+Studio", log.ToString ());
		Assert.Contains ("open market://details?id=com.example.dogchase", log.ToString ());
		SpriteRenderer play = Get ("play").GetComponent<SpriteRenderer> ();
		// Stepped by hand to see the button's colour in the frame between press and release.
		Input.mousePosition = Position ("play");
		Input.mouseDown = true;
		Engine.Frame (Program.step);
		Assert.Equal (Color.gray, play.color);
		Input.mouseUp = true;
		Engine.Frame (Program.step);
		Assert.Equal (Color.white, play.color);
		Assert.Equal ("LevelSelect", Application.loadedLevelName);
		Assert.Contains ("ad requested", log.ToString ());
		// The first back leaves LevelSelect for mainmenu, the second quits.
		Run ("back", "back");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void LevelSelectOpensOnlyUnlockedLevels () {
		// Set before tap play so LevelSelect reads it on entry; the test expects levels 1 and 2
		// open and 3 closed.
		PlayerPrefs.SetInt ("opl", 1);
		Run ("tap play");
		Assert.Equal (Color.white, Colour ("2"));
		Assert.Equal (Color.gray, Colour ("3"));
		// Level 3's box is off, so the ray misses and the scene stays.
		Run ("tap 3");
		Assert.Equal ("LevelSelect", Application.loadedLevelName);
		Run ("back");
		Assert.Equal ("mainmenu", Application.loadedLevelName);
		Run ("tap play", "tap 2");
		Assert.Equal ("level2", Application.loadedLevelName);
	}

	[Fact]
	public void LevelButtonsPauseResumeAndLoad () {
		Run ("tap play", "tap 1");
		Assert.False (Get ("loading").activeSelf);
		Assert.True (Get ("joystick").activeSelf);
		Run ("tap pause");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
		Assert.False (Get ("joystick").activeSelf);
		Run ("tap resume");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, AudioListener.volume);
		Assert.True (Get ("joystick").activeSelf);
		Run ("tap reply");
		// Splitting on scene level1 gives one piece more than there are matches: two loads, one
		// from tap 1 and one from reply.
		Assert.Equal (2, log.ToString ().Split ("scene level1").Length - 1);
		Run ("tap next");
		Assert.Equal ("level2", Application.loadedLevelName);
		Run ("tap menu");
		Assert.Equal ("mainmenu", Application.loadedLevelName);
		// In a level, play is a button of its own; the test expects it to lead to LevelSelect.
		Run ("tap play", "tap 1", "tap play");
		Assert.Equal ("LevelSelect", Application.loadedLevelName);
	}

	[Fact]
	public void FinishingUnlocksTheNextLevelOnly () {
		Run ("tap play", "tap 1", "back");
		// ispauseActive is static, so it outlives the scene that set it.
		Assert.True (GAMEStates.ispauseActive);
		Run ("back", "finish");
		Assert.Equal (1, PlayerPrefs.GetInt ("opl"));
		Assert.True (Get ("complete").activeSelf);
		Run ("back");
		Assert.True (GAMEStates.ispauseActive);
		Assert.False (Get ("butttons").activeSelf);
		PlayerPrefs.SetInt ("opl", 5);
		Run ("finish");
		Assert.Equal (5, PlayerPrefs.GetInt ("opl"));
		// LoadLevel only marks the scene as pending; the one-frame wait lets Engine.Frame load it
		// before finish runs.
		Application.LoadLevel ("level10");
		Run ("wait 0.02", "finish");
		Assert.Equal (5, PlayerPrefs.GetInt ("opl"));
		Application.LoadLevel ("level9");
		Run ("wait 0.02", "finish", "tap play");
		Assert.All (Enumerable.Range (1, 10), i => Assert.Equal (Color.white, Colour (i.ToString ())));
	}

	[Fact]
	public void ClockCountsDownThenFails () {
		Run ("tap play", "tap 1");
		// 75.62 less one frame of 0.02 leaves 75.60, expected to show as 01:15, so part seconds
		// are dropped rather than rounded.
		Get ("game").GetComponent<GameTimer> ().timever = 75.62f;
		Run ("wait 0.02");
		TextMesh clock = Get ("clock").GetComponent<TextMesh> ();
		Assert.Equal ("01:15", clock.text);
		Assert.Equal (Color.red, clock.color);
		// 66 more seconds, 3300 frames, leave about 9.60, expected as 00:09 and no longer red.
		Run ("wait 66");
		Assert.Equal ("00:09", clock.text);
		Assert.Equal (Color.white, clock.color);
		Run ("wait 10");
		Assert.True (Get ("failed").activeSelf);
		Assert.Equal (0, Time.timeScale);
		// With timeScale at 0 deltaTime is 0, so one more second must leave the clock as it was.
		float left = Get ("game").GetComponent<GameTimer> ().timever;
		Run ("wait 1");
		Assert.Equal (left, Get ("game").GetComponent<GameTimer> ().timever);
	}

	[Fact]
	public void ForeverStaysOneObjectAtTheCamera () {
		// back on LevelSelect returns to mainmenu, which builds another forever object; the extra
		// frame runs Starts before the count expects a single one.
		Run ("tap play", "back", "wait 0.02");
		Assert.Single (Engine.objects, go => go.GetComponent<Forever> () != null);
		Assert.Equal (Position ("camera"), Position ("forever"));
	}

	[Fact]
	public void RunnerDogRunsJumpsLandsAndTurns () {
		Run ("tap play", "tap 1");
		charterscript dog = Get ("dog").GetComponent<charterscript> ();
		Animator animator = Get ("dog").GetComponent<Animator> ();
		Run ("wait 1");
		// Precision 2 compares to two decimal places: 5 units along z in the first second.
		Assert.Equal (5, Position ("dog").z, 2);
		Run ("wait 0.5");
		Assert.Same (dog.jump, animator.runtimeAnimatorController);
		Assert.True (Position ("dog").y > 100);
		Run ("wait 0.5");
		Assert.Same (dog.walk, animator.runtimeAnimatorController);
		Assert.Equal (0, Heading ("dog"));
		float z = Position ("dog").z;
		Run ("wait 1");
		// After landing the dog is expected to cover 2 units a second.
		Assert.Equal (z + 2, Position ("dog").z, 2);
		Run ("wait 3");
		Assert.Equal (90, Heading ("dog"));
		Get ("dog").transform.eulerAngles = new Vector3 (0, 0, 0);
		Run ("wait 9");
		// A heading of 90 or 270 passes, so a quarter turn either way is accepted.
		Assert.Equal (90, Math.Abs (Heading ("dog") - 180));
	}

	[Fact]
	public void WandererTurnsAtTheWall () {
		Run ("tap play", "tap 1");
		Get ("wanderer").transform.eulerAngles = new Vector3 (0, 0, 0);
		Run ("wait 1");
		// From z 25 at heading 0, one second brings it to 27, still short of the wall's face at
		// 39.5.
		Assert.Equal (27, Position ("wanderer").z, 2);
		Assert.Equal (0, Heading ("wanderer"));
		Run ("wait 1.5");
		Assert.Equal (90, Math.Abs (Heading ("wanderer") - 180));
	}

	[Fact]
	public void MenuDogTurnsOnceAtTheMarker () {
		Run ("wait 0.02");
		// m1 stands 2 ahead of the menu dog, so it turns in the first frame; once set back it must
		// not turn again.
		Assert.Equal (90, Heading ("menudog"));
		Get ("menudog").transform.eulerAngles = new Vector3 (0, 0, 0);
		Run ("wait 0.02");
		Assert.Equal (0, Heading ("menudog"));
	}
}
