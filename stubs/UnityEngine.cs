// Stand-in for Unity's UnityEngine: only the members that src/ calls, each doing the plain thing
// Unity does, with no rendering and no physics beyond ray tests against boxes.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { Escape }

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Color {
		public float r, g, b, a;
		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color gray { get { return new Color (0.5f, 0.5f, 0.5f, 1); } }
		public static Color red { get { return new Color (1, 0, 0, 1); } }

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () { return string.Format ("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }
		public static void Destroy (GameObject obj) { Engine.doomed.Add (obj); }
		public static void DontDestroyOnLoad (GameObject target) { target.kept = true; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;
		public Transform transform { get; private set; }
		public bool activeSelf { get { return active; } }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public void SetActive (bool value) { active = value; }

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			Engine.Call (component, "Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components)
				if (component is T found)
					return found;
			return null;
		}

		public static GameObject Find (string name) { return Engine.objects.Find (go => go.activeSelf && go.name == name); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag) { return Engine.objects.Find (go => go.activeSelf && go.tag == tag); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print (object message) { Console.WriteLine (message); }
	}

	public class Transform : Component {
		public Vector3 position;
		Vector3 angles;
		/// <summary>
		/// Always gives world up whatever the rotation, unlike Unity's Transform.up, which turns
		/// with the object.
		/// </summary>
		public Vector3 up { get { return Vector3.up; } }
		public Vector3 eulerAngles { get { return angles; } set { angles = new Vector3 (value.x, (value.y % 360 + 360) % 360, value.z); } }

		// Turns by the heading alone, as the characters here only turn about the vertical axis.
		public Vector3 TransformDirection (Vector3 v) {
			double a = angles.y * Math.PI / 180;
			return new Vector3 ((float)(v.x * Math.Cos (a) + v.z * Math.Sin (a)), v.y, (float)(v.z * Math.Cos (a) - v.x * Math.Sin (a)));
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
		/// <summary>
		/// The box ignores the transform's rotation and scale, unlike Unity's BoxCollider, which
		/// turns and scales with its object.
		/// </summary>
		public Vector3 size = new Vector3 (1, 1, 1);

		// Distance along the ray to the axis-aligned box, or -1 when missed or the box holds the origin.
		internal float Distance (Vector3 origin, Vector3 direction) {
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			float[] c = { transform.position.x, transform.position.y, transform.position.z }, s = { size.x, size.y, size.z };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				float lo = c[i] - s[i] / 2, hi = c[i] + s[i] / 2;
				if (d[i] == 0) {
					if (o[i] < lo || o[i] > hi)
						return -1;
				}
				else {
					float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
					near = Math.Max (near, Math.Min (t1, t2));
					far = Math.Min (far, Math.Max (t1, t2));
				}
			}
			return near > far || near <= 0 ? -1 : near;
		}
	}

	public class Camera : Behaviour {
		/// <summary>
		/// With no active object tagged MainCamera this throws a NullReferenceException, unlike
		/// Unity, which returns null.
		/// </summary>
		public static Camera main { get { return GameObject.FindWithTag ("MainCamera").GetComponent<Camera> (); } }

		// Orthographic, one unit a pixel, looking along +z.
		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray (transform.position + new Vector3 (position.x, position.y, 0), Vector3.forward);
		}
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			return Raycast (ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			foreach (GameObject go in Engine.objects) {
				BoxCollider box = go.GetComponent<BoxCollider> ();
				if (!go.activeSelf || box == null || !box.enabled)
					continue;
				float distance = box.Distance (origin, direction);
				if (distance > 0 && distance <= maxDistance) {
					maxDistance = distance;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class TextMesh : Component {
		public string text;
		public Color color = Color.white;
	}

	public class SpriteRenderer : Component {
		public Color color = Color.white;
	}

	public class CharacterController : Component {
		/// <summary>
		/// Moves by the full motion with no collision or sliding, unlike Unity's
		/// CharacterController.
		/// </summary>
		public void Move (Vector3 motion) { transform.position = transform.position + motion; }
	}

	// Stands for a state machine as a list of state tags, each held for a clip length, the last held on.
	public class RuntimeAnimatorController : Object {
		internal float clip;
		internal string[] tags;

		public RuntimeAnimatorController (float clip, params string[] tags) {
			this.clip = clip;
			this.tags = tags;
		}
	}

	public struct AnimatorStateInfo {
		internal string tag;

		public bool IsTag (string tag) { return this.tag == tag; }
	}

	public class Animator : Behaviour {
		RuntimeAnimatorController controller;
		internal float time;

		public RuntimeAnimatorController runtimeAnimatorController {
			get { return controller; }
			set {
				if (value != controller)
					time = 0;
				controller = value;
			}
		}

		/// <summary>
		/// layerIndex is ignored here; Unity reads the state of the given layer.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) {
			return new AnimatorStateInfo { tag = controller.tags[Math.Min ((int)(time / controller.clip), controller.tags.Length - 1)] };
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
		// Set by the host for one frame each.
		public static bool mouseDown, mouseUp, escape;

		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown (KeyCode key) { return key == KeyCode.Escape && escape; }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (string name) { LoadLevel (Array.IndexOf (Engine.scenes, name), name); }
		public static void LoadLevel (int index) { LoadLevel (index, index.ToString ()); }

		static void LoadLevel (int index, string scene) {
			if (index < 0 || index >= Engine.scenes.Length)
				Console.WriteLine ("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
			else
				Engine.pending = index;
		}

		public static void OpenURL (string url) { Console.WriteLine ("open " + url); }
		public static void Quit () { Engine.quit = true; }
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) { return ints.TryGetValue (key, out int value) ? value : 0; }
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Time {
		internal static float step;
		public static float timeScale = 1;
		public static float deltaTime { get { return step * timeScale; } }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Debug {
		/// <summary>
		/// Draws nothing here; Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}
}
