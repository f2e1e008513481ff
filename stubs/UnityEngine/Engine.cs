// A plain stand-in for the Unity engine, so that the game's scripts build and run outside it: the
// members that the scripts call, and the frame step that a scene built in code needs. No rendering,
// audio output or collision detection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class GameObject {
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string name;
		public string tag;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			scene.Add (this);
			transform = AddComponent<Transform> ();
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour)
				PlayerLoop.starting.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.Find (c => c is T) as T;
		}

		public static GameObject FindWithTag (string tag) {
			return scene.Find (g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return scene.FindAll (g => g.tag == tag).ToArray ();
		}

		// Calls the method of that name on each script of this object, as the engine raises
		// OnTriggerEnter.
		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour)
					PlayerLoop.Call (c, methodName, value);
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine (IEnumerator routine) {
			PlayerLoop.Resume (this, routine);
		}

		public void StopAllCoroutines () {
			PlayerLoop.waiting.RemoveAll (w => w.owner == this);
		}

		public static void print (object message) {
			Console.WriteLine (message);
		}
	}

	// The host side's player loop and clock: one fixed step a frame, unless the host asks for
	// another count, such as none in a fast frame.
	public static class PlayerLoop {
		internal static List<Component> starting = new List<Component> ();
		internal static List<(MonoBehaviour owner, IEnumerator routine, int due)> waiting = new List<(MonoBehaviour, IEnumerator, int)> ();
		static int frame;

		public static void Step (int frames = 1, int fixedSteps = 1) {
			for (int i = 0; i < frames; i++) {
				frame++;
				List<Component> first = new List<Component> (starting);
				starting.Clear ();
				first.ForEach (s => Call (s, "Awake", null));
				first.ForEach (s => Call (s, "Start", null));
				for (int f = 0; f < fixedSteps; f++) {
					Each ("FixedUpdate");
					foreach (GameObject g in GameObject.scene) {
						Rigidbody body = g.GetComponent<Rigidbody> ();
						if (body != null)
							g.transform.position += body.velocity * Time.deltaTime;
					}
				}
				Each ("Update");
				foreach (var w in waiting.FindAll (w => w.due <= frame)) {
					if (waiting.Remove (w))
						Resume (w.owner, w.routine);
				}
				Each ("LateUpdate");
				Input.pressed.Clear ();
			}
		}

		// Empties the scene, the clock, the input and what the game asked of the host.
		public static void Clear () {
			GameObject.scene.Clear ();
			starting.Clear ();
			waiting.Clear ();
			frame = 0;
			Input.axes.Clear ();
			Input.pressed.Clear ();
			Cursor.visible = true;
			Application.quitRequested = false;
			SceneManagement.SceneManager.loaded = -1;
		}

		// Runs a coroutine up to its next WaitForSeconds, and keeps it until that many frames pass.
		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext ()) {
				float seconds = ((WaitForSeconds)routine.Current).seconds;
				waiting.Add ((owner, routine, frame + (int)Math.Ceiling (seconds / Time.deltaTime - 0.001f)));
			}
		}

		static void Each (string message) {
			foreach (GameObject g in GameObject.scene.ToArray ())
				g.SendMessage (message, null);
		}

		// The scripts' messages are private, so they are found by reflection.
		internal static void Call (Component script, string message, object value) {
			MethodInfo m = script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (script, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new object[] { value }, null);
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public const float deltaTime = 0.02f;
	}

	// The host side sets an axis until it sets it again, and presses a key or button for one frame.
	public static class Input {
		internal static Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static HashSet<string> pressed = new HashSet<string> ();

		public static void SetAxis (string axisName, float value) {
			axes[axisName] = value;
		}

		public static void Press (string name) {
			pressed.Add (name);
		}

		public static float GetAxis (string axisName) {
			return axes.GetValueOrDefault (axisName);
		}

		public static bool GetKeyDown (string name) {
			return pressed.Contains (name);
		}

		public static bool GetButtonDown (string buttonName) {
			return pressed.Contains (buttonName);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		// No hierarchy: the local position is the position.
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;

		// A force for one fixed step along the body's rotation, on a mass of 1.
		public void AddRelativeForce (float x, float y, float z) {
			velocity += transform.rotation * new Vector3 (x, y, z) * Time.deltaTime;
		}
	}

	public class Collider : Component {
	}

	public class SphereCollider : Collider {
	}

	public class Camera : Component {
		public static Camera main { get { return GameObject.FindWithTag ("MainCamera")?.GetComponent<Camera> (); } }
	}

	public static class Cursor {
		public static bool visible = true;
	}

	public static class Application {
		public static bool quitRequested;

		public static void Quit () {
			quitRequested = true;
		}
	}

	public class AudioClip {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public class LineRenderer : Component {
		Vector3[] positions = new Vector3[2];

		public void SetPosition (int index, Vector3 position) {
			positions[index] = position;
		}

		public Vector3 GetPosition (int index) {
			return positions[index];
		}
	}

	public class Material {
		public Color color;
	}

	public class Renderer : Component {
		public Material sharedMaterial;
	}

	public class CanvasGroup : Component {
		public float alpha = 1f;
	}

	public class Sprite {
		public string name;
	}
}
