// Stands in for the Unity engine (not Unity's code): objects, components, messages and coroutines,
// only as far as the scripts in src/ call them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		internal virtual bool Alive => !destroyed;
		internal Object Clone () => (Object)MemberwiseClone();

		public static implicit operator bool (Object o) => o != null && o.Alive;

		/// <summary>Copies a GameObject with its children and components, active, at the given place.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// The copy keeps the original's name, where Unity adds "(Clone)".
			GameObject copy = ((GameObject)original).Copy();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// The copy is always activated here, unlike Unity, whose copy keeps the original's
			// active state.
			copy.SetActive(true);
			return copy;
		}

		/// <summary>
		/// Destruction is immediate here, where Unity defers it to the end of the frame; a
		/// component argument fails the cast, where Unity destroys just that component.
		/// </summary>
		public static void Destroy (Object obj) {
			GameObject go = (GameObject)obj;
			go.SetActive(false);
			foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
			go.transform.parentTransform?.children.Remove(go.transform);
			go.destroyed = true;
			Engine.objects.Remove(go);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal override bool Alive => gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Animation animation => gameObject.animation;
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => gameObject.rigidbody;
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T>();
		public void SendMessage (string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		/// <summary>Runs the routine to its first yield now; the engine resumes it in later frames.</summary>
		public void StartCoroutine (IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, body = routine });

		/// <summary>Stops only routines started by name, and none are: it has nothing to stop.</summary>
		public void StopCoroutine (string methodName) { }
	}

	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : System.Attribute {
		public System.Type type;
		public RequireComponent (System.Type type) { this.type = type; }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		internal bool activeInHierarchy => !destroyed && activeSelf && (transform.parentTransform == null || transform.parentTransform.gameObject.activeInHierarchy);
		public Animation animation => GetComponent<Animation>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public T GetComponent<T> () where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>Adds the component and those its RequireComponent names; it wakes now if this object is active.</summary>
		public T AddComponent<T> () where T : Component => (T)AddComponent(typeof(T));

		Component AddComponent (System.Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
			Component component = (Component)System.Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy && component is MonoBehaviour behaviour) Engine.Enable(behaviour);
			return component;
		}

		public void SetActive (bool value) {
			if (value == activeSelf) return;
			activeSelf = value;
			if (value) {
				// Only this object's own behaviours get OnEnable here, disabled ones included,
				// unlike Unity, which also reaches active children and skips disabled behaviours.
				foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray()) Engine.Enable(behaviour);
			} else {
				Engine.routines.RemoveAll(routine => routine.owner.gameObject == this);
				foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray()) Engine.Call(behaviour, "OnDisable", null);
			}
		}

		/// <summary>Calls the method of that name, private ones included, on every MonoBehaviour here.</summary>
		public void SendMessage (string methodName, object value = null) {
			if (!Deliver(methodName, value)) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Deliver (string methodName, object value) {
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
				received |= Engine.Call(behaviour, methodName, value);
			return received;
		}

		public static GameObject FindWithTag (string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		public static GameObject FindGameObjectWithTag (string tag) => FindWithTag(tag);

		/// <summary>An inactive copy, with copies of the children and of the components' field values.</summary>
		internal GameObject Copy () {
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = false };
			foreach (Component component in components) {
				// A shallow field copy: lists and references stay shared with the original and are
				// not remapped to the copied hierarchy, unlike Unity's Instantiate.
				Component clone = (Component)component.Clone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour) behaviour.awake = behaviour.started = false;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children) {
				GameObject childCopy = child.gameObject.Copy();
				childCopy.transform.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy.transform);
				childCopy.transform.localPosition = child.localPosition;
				childCopy.transform.localRotation = child.localRotation;
				childCopy.activeSelf = child.gameObject.activeSelf;
			}
			return copy;
		}
	}
}
