// Stand-in for the Unity engine's own part, for the example and the tests only: it builds scenes, runs
// frames, taps the screen and lets arrows reach their targets. Game time follows Time.timeScale.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Game.Tests")]

namespace UnityEngine {

	public static class Host {
		// Scene name to the builder that makes its objects and sets their inspector values.
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		// What Resources.Load returns; kept out of the scene (see Keep).
		public static Dictionary<string, Object> Assets = new Dictionary<string, Object>();

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(float due, Object owner, Action act)> timers = new List<(float, Object, Action)>();
		internal static List<(float due, Object obj)> destroys = new List<(float, Object)>();
		internal static List<string> labels = new List<string>();
		internal static float time;
		internal static string next;

		public const float FrameTime = 1f / 60f;

		// Empty scene, clock at 0, nothing pending.
		public static void Reset() {
			Clear();
			time = 0;
			Time.timeScale = 1;
			Application.loadedLevelName = "";
		}

		// Loads a scene as the engine does: the old scene's objects and pending calls go (statics and PlayerPrefs
		// stay), and the new scene's behaviours wake and start.
		public static void Load(string scene) {
			if (!Scenes.ContainsKey(scene)) {
				Console.WriteLine("no scene " + scene);
				return;
			}
			Clear();
			Application.loadedLevelName = scene;
			Scenes[scene]();
			Begin();
		}

		static void Clear() {
			foreach (GameObject g in objects.ToArray()) Kill(g);
			objects.Clear();
			timers.Clear();
			destroys.Clear();
			labels.Clear();
			next = null;
		}

		// Takes an object and its children out of the scene, as an asset is.
		public static GameObject Keep(GameObject g) {
			objects.Remove(g);
			foreach (Transform child in g.transform.children) Keep(child.gameObject);
			return g;
		}

		// One frame: Awake and Start for newly active behaviours, Update, OnGUI, due timed calls, then destroys
		// and a scene load.
		public static void Frame() {
			time += FrameTime * Time.timeScale;
			Begin();
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour b in live)
				if (b.started && Runs(b)) Call(b, "Update");
			labels.Clear();
			foreach (MonoBehaviour b in live)
				if (b.started && Runs(b)) Call(b, "OnGUI");
			foreach (var t in timers.FindAll(t => t.due <= time)) {
				timers.Remove(t);
				if (t.owner) t.act();
			}
			foreach (var d in destroys.FindAll(d => d.due <= time)) {
				destroys.Remove(d);
				Kill(d.obj);
			}
			if (next != null) Load(next);
		}

		// Awake, then Start, once for each behaviour that has become active, until activating stops.
		static void Begin() {
			for (bool more = true; more; ) {
				more = false;
				foreach (MonoBehaviour b in Live())
					if (!b.awoken) { b.awoken = more = true; Call(b, "Awake"); }
				foreach (MonoBehaviour b in Live())
					if (!b.started && Runs(b)) { b.started = more = true; Call(b, "Start"); }
			}
		}

		static List<MonoBehaviour> Live() {
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is MonoBehaviour) live.Add((MonoBehaviour)c);
			return live;
		}

		public static void Run(float seconds) {
			for (float t = 0; t < seconds; t += FrameTime) Frame();
		}

		// A tap at a screen point for one frame; nothing can be tapped off the screen.
		public static void Tap(Vector3 point) {
			if (point.x < 0 || point.y < 0 || point.x >= Screen.width || point.y >= Screen.height) {
				Console.WriteLine("off screen: " + point);
				return;
			}
			Input.mousePosition = point;
			Input.down = true;
			Frame();
			Input.down = false;
		}

		// An arrow ("arr" from Resources, so named "arr(Clone)") reaches the target, offset from its centre, in the
		// physics step of the next frame: after new behaviours start, before the frame runs.
		public static void Hit(GameObject target, Vector3 offset = default(Vector3)) {
			Begin();
			GameObject arrow = (GameObject)Object.Instantiate(Resources.Load("arr"), target.transform.position + offset, target.transform.rotation);
			Collider c = target.GetComponent<Collider>();
			foreach (Component b in target.components.ToArray())
				if (b is MonoBehaviour) {
					if (c != null && c.isTrigger) Call(b, "OnTriggerEnter", arrow.GetComponent<Collider>());
					else Call(b, "OnCollisionEnter", new Collision(arrow));
				}
			Frame();
		}

		// Prints the scene as a player would see it: visible GUITextures, texts, labels, and the PlayerPrefs.
		public static void Show() {
			Console.WriteLine("scene: " + Application.loadedLevelName);
			foreach (GameObject g in objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components) {
						GUITexture tex = c as GUITexture;
						if (tex != null && tex.enabled) {
							Rect r = tex.GetScreenRect();
							if (r.x < Screen.width && r.y < Screen.height && r.x + r.width > 0 && r.y + r.height > 0)
								Console.WriteLine("texture " + g.name + " at " + Mathf.Round(r.x) + "," + Mathf.Round(r.y) + " size " + Mathf.Round(r.width) + "x" + Mathf.Round(r.height));
						}
						if (c is GUIText) Console.WriteLine("text " + g.name + ": " + ((GUIText)c).text);
						if (c is TextMesh) Console.WriteLine("text " + g.name + ": " + ((TextMesh)c).text);
					}
			foreach (string l in labels) Console.WriteLine("label " + l);
			foreach (var p in PlayerPrefs.prefs) Console.WriteLine("pref " + p.Key + " = " + p.Value);
		}

		internal static void Schedule(float seconds, Object owner, Action act) { timers.Add((time + seconds, owner, act)); }

		internal static void Step(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext())
				Schedule(routine.Current is WaitForSeconds ? ((WaitForSeconds)routine.Current).seconds : 0, owner, () => Step(owner, routine));
		}

		// Calls a script's method by name, private ones too; a script without it is skipped.
		internal static object Call(object target, string method, params object[] args) {
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}

		static bool Runs(MonoBehaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

		static void Kill(Object obj) {
			if (obj == null || obj.destroyed) return;
			obj.destroyed = true;
			Component c = obj as Component;
			if (c != null) {
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject g = obj as GameObject;
			if (g == null) return;
			objects.Remove(g);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			foreach (Component k in g.components) k.destroyed = true;
			foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
		}
	}
}
