// A plain stand-in for the Unity engine: what the scripts call. It prints sound and picture.
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
global using LayerMask = int;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static System.Console;

namespace UnityEngine {

	public static class Extensions {
		extension (Vector3 v) {
			public float x => v.X;
			public float z => v.Z;
		}
		extension (Vector3) {
			public static Vector3 zero => Vector3.Zero;
			public static Vector3 up => Vector3.UnitY;
			// Closes the gap at a rate that takes about smoothTime.
			public static Vector3 SmoothDamp (Vector3 from, Vector3 to, ref Vector3 velocity, float smoothTime) {
				// Unity's SmoothDamp is an eased spring. Here each frame covers
				// deltaTime/smoothTime of the remaining gap: with a smoothTime of 0.5, that is 4%
				// per frame.
				velocity = (to - from) / smoothTime;
				return from + velocity * Time.deltaTime;
			}
			public static Vector3 MoveTowards (Vector3 from, Vector3 to, float step) =>
				Vector3.Distance (from, to) <= step ? to : from + Vector3.Normalize (to - from) * step;
		}
		extension (Quaternion) {
			public static Quaternion LookRotation (Vector3 forward) =>
				Quaternion.CreateFromRotationMatrix (System.Numerics.Matrix4x4.CreateWorld (Vector3.Zero, -forward, Vector3.UnitY));
		}
	}

	public static class Engine {
		static HashSet<(Collider, Collider)> touching = new ();
		static void Call (MonoBehaviour b, string method, params object[] args) =>
			b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (b, args);
		internal static IEnumerable<T> Active<T> () => GameObject.all.ToArray ().Where (g => g.activeSelf).SelectMany (g => g.comps.OfType<T> ());
		public static void Frame () {
			foreach (var b in Active<MonoBehaviour> ().Where (b => b.gameObject.activeSelf && b.enabled)) {
				if (!b.started)
					Call (b, "Start");
				b.started = true;
				Call (b, "Update");
			}
			var colliders = Active<Collider> ().ToList ();
			var now = new HashSet<(Collider, Collider)> ();
			foreach (var t in colliders.Where (c => c.isTrigger))
				foreach (var c in colliders.Where (c => !c.isTrigger)) {
					Vector3 d = Vector3.Abs (t.transform.position - c.transform.position) * 2 - t.transform.localScale - c.transform.localScale;
					// Only scripts on the trigger object get OnTriggerEnter or OnTriggerStay, and
					// no OnTriggerExit is ever sent. Unity also notifies the other collider and
					// sends exits.
					if (d.X < 0 && d.Y < 0 && d.Z < 0 && now.Add ((t, c)))
						foreach (var b in t.gameObject.comps.OfType<MonoBehaviour> ())
							Call (b, touching.Contains ((t, c)) ? "OnTriggerStay" : "OnTriggerEnter", c);
				}
			touching = now;
			foreach (var b in Active<MonoBehaviour> ())
				Call (b, "OnGUI");
		}
	}

	public class Object {
		public string name;
		/// <summary>
		/// Only null is false here; Unity also treats destroyed objects as false.
		/// </summary>
		public static implicit operator bool (Object o) => o != null;
		public static GameObject Instantiate (GameObject original) {
			// Unlike Unity, the copy is always active and untagged, whatever the original's state.
			var copy = new GameObject (original.name) { layer = original.layer };
			copy.comps = original.comps.Select (c => (Component) c.MemberwiseClone ()).ToList ();
			copy.comps.ForEach (c => c.gameObject = copy);
			copy.transform = (Transform) copy.comps [0];
			return copy;
		}
	}

	public class GameObject : Object {
		public static List<GameObject> all = new ();
		public List<Component> comps = new ();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		public Transform transform;
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}
		public void SetActive (bool value) {
			if (value != activeSelf)
				WriteLine (name + (value ? " shown" : " hidden"));
			activeSelf = value;
		}
		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			comps.Add (c);
			return c;
		}
		public T GetComponent<T> () => comps.OfType<T> ().FirstOrDefault ();
		public static GameObject Find (string name) => all.Find (g => g.activeSelf && g.name == name);
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component {
		public Vector3 position, localScale = Vector3.One;
		public Quaternion rotation = Quaternion.Identity;
		public void Rotate (Vector3 degrees) {
			var e = degrees * MathF.PI / 180;
			rotation *= Quaternion.CreateFromYawPitchRoll (e.Y, e.X, e.Z);
		}
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour { internal bool started; }
	// A box: the object's position plus or minus half its localScale.
	public class Collider : Component { public bool isTrigger; }
	public record struct Ray (Vector3 origin, Vector3 direction);
	public struct RaycastHit { public Collider collider; }

	public static class Physics {
		// The nearest box on the mask's layers that the ray meets.
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance, LayerMask mask) {
			hit = default;
			foreach (var c in Engine.Active<Collider> ().Where (c => (mask >> c.gameObject.layer & 1) == 1)) {
				Vector3 p = c.transform.position - ray.origin, h = c.transform.localScale / 2;
				Vector3 a = (p - h) / ray.direction, b = (p + h) / ray.direction, near = Vector3.Min (a, b), far = Vector3.Max (a, b);
				float enter = MathF.Max (MathF.Max (near.X, near.Y), near.Z), leave = MathF.Min (MathF.Min (far.X, far.Y), far.Z);
				if (enter <= leave && leave >= 0 && enter <= maxDistance) {
					maxDistance = enter;
					hit.collider = c;
				}
			}
			return hit.collider;
		}
	}

	// An 800 by 600 screen, about 60 degrees high.
	public class Camera : Behaviour {
		/// <summary>
		/// Takes the first active Camera and throws if there is none. Unity picks the camera tagged
		/// MainCamera and gives null when there is none.
		/// </summary>
		public static Camera main => Engine.Active<Camera> ().First ();
		public Ray ScreenPointToRay (Vector3 point) =>
			new (transform.position, Vector3.Normalize (Vector3.Transform (new Vector3 (point.X - 400, point.Y - 300, 520), transform.rotation)));
	}

	public enum KeyCode { Escape, Mouse0 }
	// The start holds one key down for one frame.
	public static class Input {
		public static KeyCode? key;
		public static Vector3 mousePosition;
		public static bool GetKeyDown (KeyCode k) => key == k;
		public static bool GetKey (KeyCode k) => key == k;
	}
	/// <summary>
	/// Fixed at 0.02, unlike Unity, where deltaTime is the measured time of the last frame.
	/// </summary>
	public static class Time { public const float deltaTime = 0.02f; }
	public static class Random {
		public static int Range (int min, int max) => System.Random.Shared.Next (min, max);
		public static float value => System.Random.Shared.NextSingle ();
	}
	public static class Mathf {
		public static float Lerp (float a, float b, float t) => a + (b - a) * Math.Clamp (t, 0, 1);
	}
	public record struct Color (float r, float g, float b, float a) {
		public static Color white => new (1, 1, 1, 1);
	}
	public record struct Rect (float x, float y, float width, float height);
	public static class GUI {
		internal static string last;
		public static void Label (Rect position, string text) {
			if (text != last)
				WriteLine ("label " + (last = text));
		}
	}
	public class AudioClip : Object { }
	public class AudioSource : Behaviour {
		public void PlayOneShot (AudioClip clip) => WriteLine ("sound " + clip.name);
	}
	public class Animator : Behaviour {
		public void SetBool (string name, bool value) => WriteLine ($"{gameObject.name} {name} {value}");
	}
	public class Material : Object {
		public void SetFloat (string name, float value) => WriteLine ($"material {name} {value}");
	}
	public class Renderer : Component { public Material material = new (); }
	public static class Application {
		public static bool quit;
		public static void Quit () {
			quit = true;
			WriteLine ("quit");
		}
	}
}

namespace UnityEngine.UI {
	public class RawImage : Behaviour { public Color color = Color.white; }
	public class Text : Behaviour { }
}

namespace UnityEngine.SceneManagement {
	public record struct Scene (int buildIndex);
	public static class SceneManager {
		public static List<Action> scenes = new ();
		static int active;
		public static Scene GetActiveScene () => new (active);
		public static void LoadScene (int index) {
			GameObject.all.Clear ();
			GUI.last = null;
			WriteLine ("scene " + (active = index));
			// The new scene is built at once, while Unity's LoadScene finishes on the next frame.
			scenes [index] ();
		}
	}
}
