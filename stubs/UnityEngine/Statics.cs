// Stand-in for the Unity engine's static services (UnityEngine, 4.x API), with just the members that the
// game's scripts call. PlayerPrefs live in memory for the run; scene loads go through Host.Scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class PlayerPrefs {
		internal static SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();
		public static int GetInt(string key) { return prefs.TryGetValue(key, out object v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key) { return prefs.TryGetValue(key, out object v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public class Screen {
		public static int width = 1280;
		public static int height = 800;
	}

	public class Input {
		public static Vector3 mousePosition;
		internal static bool down;
		public static bool GetMouseButtonDown(int button) { return down && button == 0; }
	}

	public class Time {
		public static float timeScale = 1f;
	}

	public class Application {
		public static string loadedLevelName = "";

		// The new scene replaces the old one at the end of the frame.
		public static void LoadLevel(string name) { Host.next = name; }

		public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
	}

	public class Resources {
		// A name that Host.Assets lacks gives a blank placeholder holding a Rigidbody (the art is missing).
		public static Object Load(string path) {
			if (Host.Assets.TryGetValue(path, out Object asset)) return asset;
			GameObject placeholder = new GameObject(path);
			placeholder.AddComponent<Rigidbody>();
			return Host.Keep(placeholder);
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
