// Stand-in for the Unity engine's components, GUI and values (UnityEngine, 4.x API), with just the members
// that the game's scripts call. There is no renderer, physics or audio device: a played sound and an opened
// URL are printed, and a drawn label is kept for the example's show.
using System;

namespace UnityEngine {

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		// The position is in viewport units (0 to 1), the inset in pixels.
		public Rect GetScreenRect() {
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour {
		public string text = "";
		public int fontSize;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Camera : Behaviour {
		public float depth;
		public static Camera main {
			get {
				GameObject g = Host.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy && o.camera != null && o.camera.enabled);
				return g == null ? null : g.camera;
			}
		}
	}

	// No physics engine runs here: forces are taken and change nothing.
	public class Rigidbody : Component {
		public bool isKinematic;
		public void AddForce(float x, float y, float z) { }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) { }
	}

	// Host.Hit sends OnTriggerEnter to a target whose collider is a trigger, else OnCollisionEnter.
	public class Collider : Component {
		public bool isTrigger;
	}

	public class SphereCollider : Collider { }

	public class Collision {
		public GameObject gameObject;
		public Collision(GameObject gameObject) { this.gameObject = gameObject; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void Play() { Console.WriteLine("sound: " + clip.name); }
		public void Stop() { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("sound: " + clip.name); }
	}

	public class ParticleSystem : Component { }

	public class Font : Object { }

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle();
	}

	public class GUI {
		public static GUISkin skin;
		public static void Label(Rect position, string text) { Host.labels.Add(Mathf.Round(position.x) + "," + Mathf.Round(position.y) + " " + text); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public void Normalize() { float m = magnitude; if (m > 0) { x /= m; y /= m; z /= m; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	// Rotations are kept, not applied.
	public struct Quaternion { }

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Mathf {
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static float Round(float f) { return (float)Math.Round(f); }
	}
}
