// Stands in for the Unity engine (not Unity's code): sound, GUI, camera, animation and plain box
// physics components, only as far as the scripts in src/ call them. Nothing is heard or drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play () => isPlaying = clip != null;
		public void Stop () => isPlaying = false;
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public bool HitTest (Vector2 screenPosition) => pixelInset.Contains(screenPosition);
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public class Camera : Behaviour { }

	public class AnimationClip : Object {
		public float length;
	}

	public enum WrapMode { Once, Loop }

	public class AnimationState {
		public AnimationClip clip;
		public float speed = 1, time;
		public WrapMode wrapMode;
		internal bool playing;
	}

	/// <summary>One state plays at a time; a fade is a cut. A stopped state rewinds.</summary>
	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string queued;

		public AnimationState this[string name] => states[name];
		public bool isPlaying => states.Values.Any(state => state.playing);
		public bool IsPlaying (string name) => states[name].playing;
		public void AddClip (AnimationClip clip, string newName) => states[newName] = new AnimationState { clip = clip };

		public void Play (string name) {
			foreach (AnimationState state in states.Values) if (state != states[name]) Stop(state);
			states[name].playing = true;
		}

		public void CrossFade (string name) => Play(name);

		/// <summary>Plays once what plays now has ended.</summary>
		public void CrossFadeQueued (string name) {
			if (isPlaying) queued = name;
			else Play(name);
		}

		void Stop (AnimationState state) {
			if (!state.playing) return;
			state.playing = false;
			state.time = 0;
		}

		internal void Advance (float deltaTime) {
			foreach (AnimationState state in states.Values.Where(state => state.playing)) {
				state.time += deltaTime * state.speed;
				if (state.wrapMode != WrapMode.Loop && state.speed > 0 && state.time >= state.clip.length) Stop(state);
			}
			if (queued != null && !isPlaying) {
				Play(queued);
				queued = null;
			}
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
		Vector3 force;

		/// <summary>Forces change the velocity at the next physics step, with a mass of 1.</summary>
		public void AddForce (Vector3 force) => this.force += force;
		public void AddForce (float x, float y, float z) => AddForce(new Vector3(x, y, z));

		internal void Step (float deltaTime) {
			if (!isKinematic) {
				velocity += force * deltaTime;
				transform.position += velocity * deltaTime;
			}
			force = new Vector3();
		}
	}

	/// <summary>Every collider is a box of this size around its transform's position.</summary>
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal Vector3 min => transform.position - size * 0.5f;
		internal Vector3 max => transform.position + size * 0.5f;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static Collider[] Colliders () => Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToArray();

		/// <summary>The nearest box that the ray enters within maxDistance; one it starts inside is not hit.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (Collider box in Colliders()) {
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int axis = 0; axis < 3; axis++) {
					float o = Axis(origin, axis), d = Axis(direction, axis), low = Axis(box.min, axis), high = Axis(box.max, axis);
					if (d == 0) {
						if (o < low || o > high) exit = float.NegativeInfinity;
						continue;
					}
					float t1 = (low - o) / d, t2 = (high - o) / d;
					enter = System.Math.Max(enter, System.Math.Min(t1, t2));
					exit = System.Math.Min(exit, System.Math.Max(t1, t2));
				}
				if (enter > 0 && enter <= exit && enter <= nearest) {
					nearest = enter;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}

		static float Axis (Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

		/// <summary>Moves the rigidbodies, then sends enter and exit messages for boxes that began or stopped overlapping.</summary>
		internal static void Step (float deltaTime) {
			foreach (GameObject o in Engine.objects.ToArray())
				if (o.activeInHierarchy && o.rigidbody) o.rigidbody.Step(deltaTime);
			Collider[] all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if (Overlap(all[i], all[j])) now.Add((all[i], all[j]));
			foreach ((Collider a, Collider b) in now.Except(contacts).ToArray()) Send(a, b, "Enter");
			foreach ((Collider a, Collider b) in contacts.Except(now).ToArray()) Send(a, b, "Exit");
			contacts = now;
		}

		static bool Overlap (Collider a, Collider b) =>
			a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;

		static void Send (Collider a, Collider b, string phase) {
			if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) return;
			if (a.isTrigger || b.isTrigger) {
				a.gameObject.Deliver("OnTrigger" + phase, b);
				b.gameObject.Deliver("OnTrigger" + phase, a);
			} else {
				a.gameObject.Deliver("OnCollision" + phase, new Collision { gameObject = b.gameObject });
				b.gameObject.Deliver("OnCollision" + phase, new Collision { gameObject = a.gameObject });
			}
		}
	}
}
