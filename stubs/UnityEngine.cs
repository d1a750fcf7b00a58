// Stand-in for the Unity engine (namespace UnityEngine), which can't be had here: the members that the
// game's scripts call, and the small loop that the host (example/) drives in Unity's place: scenes
// registered by name and loaded, frames of a fixed length, trigger contacts and key presses. Nothing is
// rendered and no physics runs: what a player would see or hear outside the scene is one line on
// standard output; logs and the scripts' exceptions go to standard error, and the run goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// The Unity player's part, called by the host.
	public static class Engine
	{
		public const float FrameTime = 1 / 16f;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static readonly List<GameObject> roots = new List<GameObject> ();
		internal static string nextScene;
		internal static KeyCode keyDown;
		internal static float time;
		public static bool quit { get; internal set; }

		public static void Register (string name, Action build) { scenes [name] = build; }

		// Every object in the scene, active or not, each parent before its children.
		public static IEnumerable<GameObject> Objects () { return roots.ToList ().SelectMany (g => g.Tree ()); }

		public static void Press (KeyCode key) { keyDown = key; }

		public static void Frame ()
		{
			if (nextScene != null)
				Load ();
			// Every frame lasts 1/16 s of game time, unlike Unity, where deltaTime is the measured
			// frame time.
			Time.deltaTime = FrameTime * Time.timeScale;
			time += Time.deltaTime;
			var scripts = Objects ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (var s in scripts.Where (s => !s.started && s.isActiveAndEnabled)) {
				s.started = true;
				s.Call ("Start");
			}
			foreach (var s in scripts.Where (s => s.started && s.isActiveAndEnabled))
				s.Call ("Update");
			foreach (var s in scripts)
				s.Tick ();
			keyDown = KeyCode.None;
		}

		static void Load ()
		{
			Action build;
			if (!scenes.TryGetValue (nextScene, out build))
				Debug.LogError ("Scene '" + nextScene + "' couldn't be loaded: it is not registered.");
			nextScene = null;
			if (build == null)
				return;
			foreach (var g in roots.Where (g => !g.kept).ToList ())
				g.Remove ();
			RenderSettings.Reset ();
			build ();
			foreach (var g in roots.ToList ())
				Wake (g);
		}

		// Awake for the scripts of an object that has become active in the hierarchy, and of its children.
		internal static void Wake (GameObject g)
		{
			if (!g.activeInHierarchy)
				return;
			foreach (var s in g.components.OfType<MonoBehaviour> ().Where (s => !s.awake).ToList ()) {
				s.awake = true;
				s.Call ("Awake");
			}
			foreach (var child in g.transform.children.ToList ())
				Wake (child.gameObject);
		}

		// A contact between two objects with colliders: OnTriggerEnter on the scripts of both.
		public static void Touch (GameObject a, GameObject b)
		{
			foreach (var s in b.components.OfType<MonoBehaviour> ().ToList ())
				s.Call ("OnTriggerEnter", a.GetComponent<Collider> ());
			foreach (var s in a.components.OfType<MonoBehaviour> ().ToList ())
				s.Call ("OnTriggerEnter", b.GetComponent<Collider> ());
		}

		// Runs a piece of a script; an exception is logged and the run goes on, as in Unity.
		public static void Run (Action action)
		{
			try {
				action ();
			} catch (Exception e) {
				Console.Error.WriteLine (e is TargetInvocationException ? e.InnerException : e);
			}
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		// Puts a copy of a placeholder into the scene.
		public static Object Instantiate (Object original) { return new GameObject (original.name + "(Clone)"); }

		/// <summary>
		/// The object is removed at once and only a GameObject is taken. Unity destroys at the end
		/// of the frame and also takes a component.
		/// </summary>
		public static void Destroy (Object obj) { ((GameObject)obj).Remove (); }

		public static void DontDestroyOnLoad (Object target) { ((GameObject)target).kept = true; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		internal bool inScene, kept;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) : this (name, true) { }

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			this.inScene = inScene;
			if (inScene)
				Engine.roots.Add (this);
		}

		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : inScene); } }

		public void SetActive (bool value)
		{
			active = value;
			if (value)
				Engine.Wake (this);
		}

		public bool CompareTag (string tag) { return this.tag == tag; }

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public Component GetComponent (Type type) { return components.FirstOrDefault (type.IsInstanceOfType); }

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		// As GameObject.SendMessage: the method on each script of this object, with the value if it takes one.
		public void SendMessage (string methodName, object value = null)
		{
			bool received = false;
			foreach (var s in components.OfType<MonoBehaviour> ().ToList ())
				received |= s.Call (methodName, value);
			if (!received)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// The whole name is compared; Unity also accepts a path with '/'.
		/// </summary>
		public static GameObject Find (string name) { return Engine.Objects ().FirstOrDefault (g => g.name == name && g.activeInHierarchy); }

		public static GameObject FindGameObjectWithTag (string tag) { return Engine.Objects ().FirstOrDefault (g => g.tag == tag && g.activeInHierarchy); }

		internal IEnumerable<GameObject> Tree () { return new [] { this }.Concat (transform.children.ToList ().SelectMany (c => c.gameObject.Tree ())); }

		internal void Remove ()
		{
			foreach (var g in Tree ().ToList ()) {
				g.destroyed = true;
				g.inScene = false;
			}
			transform.parent = null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		class Pending
		{
			public string name;
			public IEnumerator routine;
			public float due, rate;
		}

		internal bool awake, started;
		readonly List<Pending> routines = new List<Pending> (), invokes = new List<Pending> ();

		public void StartCoroutine (string methodName) { Begin (methodName, (IEnumerator)Method (methodName).Invoke (this, null)); }

		public void StartCoroutine (IEnumerator routine) { Begin (null, routine); }

		void Begin (string name, IEnumerator routine)
		{
			var p = new Pending { name = name, routine = routine };
			routines.Add (p);
			Resume (p);
		}

		public void StopCoroutine (string methodName) { routines.RemoveAll (p => p.name == methodName); }

		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, 0); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			invokes.Add (new Pending { name = methodName, due = Engine.time + time, rate = repeatRate });
		}

		public static void print (object message) { Debug.Log (message); }

		MethodInfo Method (string name) { return GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic); }

		// Calls a script's method by name, with the argument if it takes one; false where it has none.
		internal bool Call (string name, object arg = null)
		{
			var m = Method (name);
			if (m != null)
				Engine.Run (() => m.Invoke (this, m.GetParameters ().Length == 0 ? null : new [] { arg }));
			return m != null;
		}

		void Resume (Pending p)
		{
			bool more = false;
			Engine.Run (() => more = p.routine.MoveNext ());
			if (more)
				p.due = Engine.time + ((p.routine.Current as WaitForSeconds)?.seconds ?? 0);
			else
				routines.Remove (p);
		}

		// Coroutines and invokes that are due; an object that is not active loses its coroutines.
		internal void Tick ()
		{
			if (!gameObject.activeInHierarchy) {
				routines.Clear ();
				return;
			}
			foreach (var p in routines.Where (p => p.due <= Engine.time).ToList ())
				if (routines.Contains (p))
					Resume (p);
			foreach (var p in invokes.Where (p => p.due <= Engine.time).ToList ()) {
				if (p.rate > 0)
					p.due += p.rate;
				else
					invokes.Remove (p);
				Call (p.name);
			}
		}
	}

	public class Transform : Component
	{
		Transform up;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = new Quaternion { w = 1 };

		/// <summary>
		/// Only the parent's position is added, ignoring its rotation and scale, unlike Unity.
		/// </summary>
		public Vector3 position { get { return up == null ? localPosition : up.position + localPosition; } }
		public Quaternion rotation { get { return up == null ? localRotation : up.rotation * localRotation; } }

		public Transform parent {
			get { return up; }
			set {
				if (up != null)
					up.children.Remove (this);
				else
					Engine.roots.Remove (gameObject);
				up = value;
				if (up != null)
					up.children.Add (this);
				else if (gameObject.inScene)
					Engine.roots.Add (gameObject);
			}
		}

		// A child by name, active or not.
		public Transform Find (string name) { return children.FirstOrDefault (c => c.gameObject.name == name); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 { x = a.x + b.x, y = a.y + b.y, z = a.z + b.z }; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion {
				x = a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				y = a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				z = a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				w = a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z
			};
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true;
		public RigidbodyConstraints constraints;
	}

	public enum RigidbodyConstraints { None, FreezeAll }

	public class Collider : Component { }

	public class MeshRenderer : Component
	{
		public Material material;
	}

	public class Material : Object { }

	public class AudioSource : Behaviour
	{
		public void Play () { Console.WriteLine ("sound: " + gameObject.name); }
	}

	// The scene's look; a new scene starts with the defaults.
	public static class RenderSettings
	{
		static Material sky;
		static float ambient = 1;
		static bool fogOn;

		public static Material skybox { get { return sky; } set { sky = value; Console.WriteLine ("skybox: " + value?.name); } }
		public static float ambientIntensity { get { return ambient; } set { ambient = value; Console.WriteLine ("ambient intensity: " + value); } }
		public static bool fog { get { return fogOn; } set { fogOn = value; Console.WriteLine ("fog: " + (value ? "on" : "off")); } }

		internal static void Reset ()
		{
			sky = null;
			ambient = 1;
			fogOn = false;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	// Saved values, kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> saved = new Dictionary<string, object> ();

		public static int GetInt (string key) { object v; return saved.TryGetValue (key, out v) && v is int ? (int)v : 0; }
		public static void SetInt (string key, int value) { saved [key] = value; }
		public static string GetString (string key) { object v; return saved.TryGetValue (key, out v) && v is string ? (string)v : ""; }
		public static void SetString (string key, string value) { saved [key] = value; }
	}

	public static class Resources
	{
		// No art here: a blank placeholder named after the path, outside the scene until instantiated.
		public static Object Load (string path) { return new GameObject (path, false); }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return key == Engine.keyDown; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		// The device's network, as the host sets it.
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void Quit () { Engine.quit = true; }
		public static void OpenURL (string url) { Console.WriteLine ("open: " + url); }
		public static void LoadLevel (string name) { Engine.nextScene = name; }
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine (message); }
		public static void LogWarning (object message) { Console.Error.WriteLine (message); }
		public static void LogError (object message) { Console.Error.WriteLine (message); }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
