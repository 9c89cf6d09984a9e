// Stand-in for the part of Unity that runs a game: the build order, the scene loading and the frame
// loop. The host sets the build order and the builder that makes each scene's objects.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static string[] scenes;
		public static Action<string> builder;
		public static List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		internal static List<GameObject> doomed = new List<GameObject> ();
		internal static int pending = -1;

		// Starts afresh, as a new run of the game, at build index 0.
		public static void Boot (string[] buildOrder, Action<string> sceneBuilder) {
			foreach (GameObject go in objects)
				go.kept = false;
			doomed.AddRange (objects);
			Destroys ();
			PlayerPrefs.ints.Clear ();
			Time.timeScale = 1;
			AudioListener.volume = 1;
			quit = false;
			scenes = buildOrder;
			builder = sceneBuilder;
			pending = 0;
			Load ();
		}

		// One frame: Starts not yet run, every Update, the Destroys, then a pending LoadLevel.
		public static void Frame (float step) {
			Time.step = step;
			Starts ();
			Each<MonoBehaviour> (mb => Call (mb, "Update"));
			Each<Animator> (animator => animator.time += Time.deltaTime);
			Destroys ();
			if (pending >= 0)
				Load ();
			Input.mouseDown = Input.mouseUp = Input.escape = false;
		}

		static void Load () {
			foreach (GameObject go in objects)
				if (!go.kept)
					doomed.Add (go);
			Destroys ();
			Application.loadedLevel = pending;
			Application.loadedLevelName = scenes[pending];
			pending = -1;
			builder (Application.loadedLevelName);
			Starts ();
			Destroys ();
		}

		static void Starts () {
			Each<MonoBehaviour> (mb => {
				if (!mb.started) {
					mb.started = true;
					Call (mb, "Start");
				}
			});
		}

		static void Destroys () {
			foreach (GameObject go in doomed) {
				objects.Remove (go);
				go.destroyed = true;
				foreach (Component component in go.components)
					component.destroyed = true;
			}
			doomed.Clear ();
		}

		static void Each<T> (Action<T> act) where T : Behaviour {
			foreach (GameObject go in objects.ToArray ())
				foreach (Component component in go.components.ToArray ())
					if (go.activeSelf && !go.destroyed && component is T behaviour && behaviour.enabled)
						act (behaviour);
		}

		// Unity finds Awake, Start and Update by name, whatever their access.
		internal static void Call (Component component, string method) {
			MethodInfo found = component.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null)
				found.Invoke (component, null);
		}
	}
}
