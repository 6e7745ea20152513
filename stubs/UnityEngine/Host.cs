// Stands in for the Unity engine's player loop: the scenes by name, one frame at a time, and the input for the next frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator e;
			public float at;
			public int frame;
			public bool invoke;
			public bool real;
		}

		public static List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		internal static List<Routine> routines = new List<Routine> ();
		internal static List<string> names = new List<string> ();
		internal static string next, last;
		internal static int frame;
		internal const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static Dictionary<(Type, string), MethodInfo> callbacks = new Dictionary<(Type, string), MethodInfo> ();

		public static void Scene (string name, Action build) {
			names.Add (name);
			scenes[name] = build;
		}

		public static void Print (string line) {
			last = line;
			Console.WriteLine (line);
		}

		// Ends the scene that is open and builds the one of that name.
		public static void Open (string name) {
			if (!scenes.ContainsKey (name)) {
				Print ("Level '" + name + "' couldn't be loaded");
				return;
			}
			objects.Clear ();
			routines.Clear ();
			Application.loadedLevelName = name;
			Print ("scene: " + name);
			scenes[name] ();
		}

		public static void Key (KeyCode key) {
			Input.down = key;
			Frame ();
			Input.down = null;
			Input.up = key;
			Frame ();
			Input.up = null;
		}

		public static void Tap (Vector3 screenPoint) {
			Input.mousePosition = screenPoint;
			Input.mouse = true;
			Frame ();
			Input.mouse = false;
		}

		// One frame of 0.02 s; the input (a trigger, a collision or a button) comes after Start and before Update.
		public static void Frame (Action input = null) {
			frame++;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaledTime += 0.02f;
			Each (b => !b.awake, b => { b.awake = true; Call (b, "Awake"); });
			Each (b => b.enabled && !b.started, b => { b.started = true; Call (b, "Start"); });
			input?.Invoke ();
			Each (b => b.enabled && b.started, b => Call (b, "Update"));
			Each (b => b.enabled && b.started, b => Call (b, "LateUpdate"));
			foreach (Routine r in routines.ToArray ())
				if (routines.Contains (r) && r.frame < frame && (r.real ? Time.unscaledTime : Time.time) >= r.at - 0.0001f)
					Step (r);
			if (next != null) {
				string name = next;
				next = null;
				Open (name);
			}
		}

		static void Each (Func<MonoBehaviour, bool> when, Action<MonoBehaviour> act) {
			foreach (MonoBehaviour b in objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ())
				if (b.gameObject.activeInHierarchy && when (b))
					act (b);
		}

		internal static void Call (MonoBehaviour b, string method) {
			MethodInfo m;
			if (!callbacks.TryGetValue ((b.GetType (), method), out m))
				callbacks[(b.GetType (), method)] = m = b.GetType ().GetMethod (method, flags, Type.EmptyTypes);
			if (m != null)
				Try (b, () => m.Invoke (b, null));
		}

		// Runs a coroutine to its next yield.
		internal static void Step (Routine r) {
			bool more = false;
			r.frame = frame;
			Try (r.owner, () => more = r.e.MoveNext ());
			if (!more) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.e.Current as WaitForSeconds;
			r.real = wait is WaitForSecondsRealtime;
			r.at = (r.real ? Time.unscaledTime : Time.time) + (wait == null ? 0 : wait.seconds);
		}

		// An exception in a script is printed and the frame goes on.
		internal static void Try (Component c, Action a) {
			try {
				a ();
			} catch (Exception e) {
				e = e.InnerException ?? e;
				Print (e.GetType ().Name + " in " + c.name + ": " + e.Message);
			}
		}
	}
}
