// Stand-in for the Unity engine (UnityEngine): the members the scripts use, as plain objects with no
// rendering, physics or sound, and the engine's frame loop (Engine), which the example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static implicit operator bool (Object o) { return o != null; }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		/// <summary>
		/// Only a flag changes here: no OnEnable, OnDisable or first Awake is sent, as Unity would
		/// send on activation.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T GetComponent<T> () where T : Component
		{
			foreach (var c in components)
				if (c is T found)
					return found;
			return null;
		}

		// A RectTransform takes the place of the object's Transform, as in the engine.
		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			if (c is Transform t) {
				components.Remove (transform);
				transform = t;
			}
			components.Add (c);
			return c;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public static GameObject Find (string name) { return Engine.objects.Find (g => g.activeSelf && g.name == name); }
		/// <summary>
		/// A tag that no active object carries, or one never defined, gives null in this stub,
		/// whereas Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) { return Engine.objects.Find (g => g.activeSelf && g.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine (string methodName) { StartCoroutine (methodName, null); }

		public void StartCoroutine (string methodName, object value)
		{
			var method = GetType ().GetMethod (methodName, Engine.Members);
			Engine.StartRoutine ((IEnumerator)method.Invoke (this, value == null ? null : new [] { value }));
		}
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles, localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}

	public class RectTransform : Transform { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
	}

	public class Collider : Behaviour { }
	public class Renderer : Behaviour { }
	/// <summary>
	/// Here velocity is a plain field that nothing applies, whereas in Unity the body moves by it
	/// each physics step.
	/// </summary>
	public class Rigidbody : Component { public Vector3 velocity; }
	public class ParticleEmitter : Behaviour { public bool emit = true; }
	public class AudioListener : Behaviour { }

	// There is no sound device here, so a clip plays nothing.
	public class AudioSource : Behaviour { public void Play () { } }

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class WaitForSeconds
	{
		internal float left;
		public WaitForSeconds (float seconds) { left = seconds; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel (int index) { Engine.next = index; }
		// No browser here: the address is printed instead.
		public static void OpenURL (string url) { Console.WriteLine ("open " + url); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the run, whereas Unity saves PlayerPrefs to disk.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object> ();
		public static int GetInt (string key, int defaultValue = 0) { return values.TryGetValue (key, out var v) ? (int)v : defaultValue; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static float GetFloat (string key, float defaultValue = 0) { return values.TryGetValue (key, out var v) ? (float)v : defaultValue; }
		public static void SetFloat (string key, float value) { values[key] = value; }
		public static void DeleteAll () { values.Clear (); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get { return Engine.step * timeScale; } }
	}

	public static class Mathf
	{
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp (t, 0f, 1f); }
		public static int Max (int a, int b) { return Math.Max (a, b); }
	}

	// The engine's player log goes to standard error.
	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine (message); }
	}

	/// <summary>
	/// The engine's own loop: loads a scene from the builder in <see cref="scenes"/>, runs frames of
	/// <see cref="step"/> seconds, and keeps the contacts that the example sets and clears.
	/// </summary>
	public static class Engine
	{
		internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		/// <summary>Builds scene n's objects and returns the scene's name.</summary>
		public static Func<int, string> scenes;
		public static float step = 0.02f;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static int next = -1;
		static List<IEnumerator> routines = new List<IEnumerator> ();
		static List<Contact> contacts = new List<Contact> ();

		class Contact
		{
			public GameObject trigger, other;
			public bool touching, gone;
		}

		public static void Load (int index)
		{
			next = -1;
			objects.Clear ();
			routines.Clear ();
			contacts.Clear ();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes (index);
			// Awake reaches every behaviour, including those on inactive objects. Unity calls
			// Awake only once an object is active, so an inactive object's scripts wait until it
			// is first activated.
			foreach (var b in Behaviours (false))
				Send (b, "Awake");
		}

		public static void Run (float seconds)
		{
			for (int frame = (int)Math.Round (seconds / step); frame > 0; frame--)
				Frame ();
		}

		/// <summary>Sends trigger messages to the behaviours of <paramref name="trigger"/> until <see cref="Leave"/>.</summary>
		public static void Touch (GameObject trigger, GameObject other) { contacts.Add (new Contact { trigger = trigger, other = other }); }

		public static void Leave (GameObject trigger, GameObject other)
		{
			foreach (var c in contacts)
				if (c.trigger == trigger && c.other == other)
					c.gone = true;
		}

		static void Frame ()
		{
			var waiting = routines.ToArray ();
			foreach (var b in Behaviours (true))
				if (!b.started) {
					b.started = true;
					Send (b, "Start");
				}
			if (Time.timeScale > 0) {
				foreach (var b in Behaviours (true))
					Send (b, "FixedUpdate");
				Physics ();
			}
			foreach (var b in Behaviours (true))
				Send (b, "Update");
			foreach (var r in waiting)
				Step (r);
			if (next >= 0)
				Load (next);
		}

		static void Physics ()
		{
			foreach (var c in contacts.ToArray ()) {
				bool on = !c.gone && Solid (c.trigger) && Solid (c.other);
				if (on && !c.touching)
					Tell (c, "OnTriggerEnter");
				if (on)
					Tell (c, "OnTriggerStay");
				if (c.gone && c.touching)
					Tell (c, "OnTriggerExit");
				c.touching = on;
				if (c.gone)
					contacts.Remove (c);
			}
		}

		static bool Solid (GameObject g) { return g.activeSelf && g.collider && g.collider.enabled; }

		/// <summary>
		/// Trigger messages go only to the trigger object's behaviours, whereas Unity sends them to
		/// the scripts on both objects.
		/// </summary>
		static void Tell (Contact c, string message)
		{
			foreach (var component in c.trigger.components.ToArray ())
				if (component is MonoBehaviour b)
					Send (b, message, c.other.collider);
		}

		// Live behaviours are those of active objects that are enabled, checked as the loop goes.
		static IEnumerable<MonoBehaviour> Behaviours (bool live)
		{
			foreach (var g in objects.ToArray ())
				foreach (var c in g.components.ToArray ())
					if (c is MonoBehaviour b && (!live || g.activeSelf && b.enabled))
						yield return b;
		}

		static void Send (MonoBehaviour b, string message, params object[] args)
		{
			var method = b.GetType ().GetMethod (message, Members);
			if (method != null)
				Logged (() => method.Invoke (b, method.GetParameters ().Length == 0 ? null : args));
		}

		internal static void StartRoutine (IEnumerator routine)
		{
			routines.Add (routine);
			Step (routine);
		}

		static void Step (IEnumerator routine)
		{
			if (routine.Current is WaitForSeconds wait && (wait.left -= Time.deltaTime) > 0)
				return;
			bool more = false;
			Logged (() => more = routine.MoveNext ());
			if (!more)
				routines.Remove (routine);
		}

		// An exception thrown by a script is written to the log and the engine goes on.
		static void Logged (Action action)
		{
			try {
				action ();
			} catch (Exception e) {
				Debug.Log ((e as TargetInvocationException)?.InnerException ?? e);
			}
		}
	}
}
