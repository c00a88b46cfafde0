// Stands in for the Unity engine (not Unity's code): the frame loop, time, input and logging, only
// as far as the scripts in src/ call them. Engine and the Input setters are the host's side.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>The host's side: an empty scene, and one frame at a time.</summary>
	public static class Engine {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int frame;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static double now;
		static int frame;

		public static void NewScene () {
			objects.Clear();
			routines.Clear();
			Physics.contacts.Clear();
			Input.SetKeys();
			Input.SetTouches();
			Input.SetAxis(0);
			now = 0;
			Time.deltaTime = 0;
			Application.loadedLevelName = null;
		}

		/// <summary>Start where due, FixedUpdate, physics, Update, coroutines, then animations.</summary>
		public static void Frame (float deltaTime) {
			frame++;
			Time.deltaTime = deltaTime;
			now += deltaTime;
			Run("FixedUpdate");
			Physics.Step(deltaTime);
			Run("Update");
			foreach (Routine routine in routines.ToArray())
				if (routine.frame < frame && now >= routine.resumeAt - 1e-6 && routines.Remove(routine)) Resume(routine);
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy && o.animation) o.animation.Advance(deltaTime);
			Input.SetKeys();
		}

		static void Run (string message) {
			foreach (MonoBehaviour behaviour in objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray()) {
				if (!behaviour.enabled || !behaviour.gameObject.activeInHierarchy) continue;
				if (!behaviour.started) {
					behaviour.started = true;
					Call(behaviour, "Start", null);
				}
				Call(behaviour, message, null);
			}
		}

		internal static void Enable (MonoBehaviour behaviour) {
			if (!behaviour.awake) {
				behaviour.awake = true;
				Call(behaviour, "Awake", null);
			}
			Call(behaviour, "OnEnable", null);
		}

		internal static void Resume (Routine routine) {
			if (!routine.body.MoveNext()) return;
			routine.resumeAt = now + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
			routine.frame = frame;
			routines.Add(routine);
		}

		/// <summary>Calls the named method, private ones included, with the value where it takes one.</summary>
		internal static bool Call (MonoBehaviour behaviour, string methodName, object value) {
			MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
			return true;
		}
	}

	public static class Time {
		public static float time => (float)Engine.now;
		public static float deltaTime { get; internal set; }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range (int min, int max) => random.Next(min, max);
	}

	public static class Debug {
		public static void Log (object message) => System.Console.WriteLine(message);
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		/// <summary>No scenes exist here: it records and logs the name.</summary>
		public static void LoadLevel (string name) {
			loadedLevelName = name;
			Debug.Log("LoadLevel " + name);
		}
	}

	/// <summary>A renderer's part: draws nothing.</summary>
	public static class Gizmos {
		public static Color color { get; set; }
		public static void DrawRay (Vector3 from, Vector3 direction) { }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Keys count for the next frame only; touches and the axis stay until set again.</summary>
	public static class Input {
		static HashSet<string> keys = new HashSet<string>();
		static Touch[] touches = new Touch[0];
		static float horizontal;

		public static void SetKeys (params string[] pressed) => keys = new HashSet<string>(pressed);
		public static void SetTouches (params Touch[] current) => touches = current;
		public static void SetAxis (float value) => horizontal = value;

		public static bool GetKeyDown (string name) => keys.Contains(name);
		public static bool GetKeyDown (KeyCode key) => keys.Contains(key.ToString().ToLower());
		public static int touchCount => touches.Length;
		public static Touch GetTouch (int index) => touches[index];
		public static float GetAxis (string axisName) => axisName == "Horizontal" ? horizontal : 0;
	}
}
