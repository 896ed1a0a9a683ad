// Stand-in for the Unity engine (UnityEngine, 4.x API): objects, the scene hierarchy and script messages,
// with just the members that the game's scripts call. Host.cs does the engine's own part (frames, scenes).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		// As in the engine, a destroyed object tests false.
		public static implicit operator bool(Object obj) { return obj != null && !obj.destroyed; }

		// Takes effect at the end of the frame in which the delay has passed.
		public static void Destroy(Object obj, float t = 0f) { Host.destroys.Add((Host.time + t, obj)); }

		public static Object Instantiate(Object original) { return Copy((GameObject)original, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = Copy((GameObject)original, null);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		// The clone is named "(Clone)" after its original and holds copies of its components and children.
		static GameObject Copy(GameObject original, Transform parent) {
			GameObject clone = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
			clone.tag = original.tag;
			clone.SetActive(original.activeSelf);
			clone.transform.parent = parent;
			clone.transform.localPosition = original.transform.localPosition;
			clone.transform.rotation = original.transform.rotation;
			foreach (Component c in original.components)
				if (!(c is Transform)) {
					Component copy = (Component)c.MemberwiseClone();
					copy.gameObject = clone;
					clone.components.Add(copy);
				}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, clone.transform);
			return clone;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public void SendMessage(string methodName) {
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Host.Call(c, methodName);
		}

		public static GameObject Find(string name) { return Host.objects.Find(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return Host.objects.Find(g => g.tag == tag && g.activeInHierarchy); }
	}

	public class Component : Object {
		public GameObject gameObject;
		// A component goes by its object's name.
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	// Position only: world position is the parent's plus the local one (no rotation or scale).
	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion rotation;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// A new parent keeps the world position, as in the engine.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Transform FindChild(string name) { return children.Find(t => t.name == name); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	// Messages (Awake, Start, Update, OnGUI, Invoke, SendMessage, StartCoroutine) reach private methods by name.
	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Host.Schedule(time, this, () => Host.Call(this, methodName)); }

		// Runs to the first yield now; a WaitForSeconds resumes it after that much game time.
		public void StartCoroutine(string methodName) { Host.Step(this, (IEnumerator)Host.Call(this, methodName)); }

		public static void print(object message) { Debug.Log(message); }
	}
}
