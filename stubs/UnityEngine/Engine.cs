// Stands in for the Unity engine: time, input, saved settings, the application and the device.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
		internal static float unscaledTime;
	}

	public enum KeyCode { Escape, LeftArrow, RightArrow }

	public static class Input {
		public static Vector3 acceleration, mousePosition;
		internal static KeyCode? down, up;
		internal static bool mouse;

		public static bool GetKeyDown (KeyCode key) { return down == key; }

		public static bool GetKeyUp (KeyCode key) { return up == key; }

		public static bool GetMouseButtonDown (int button) { return mouse && button == 0; }
	}

	// Kept in memory for as long as the program runs.
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) { return ints.GetValueOrDefault (key); }

		public static void SetInt (string key, int value) { ints[key] = value; }

		public static void DeleteAll () { ints.Clear (); }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get { return Host.names.IndexOf (loadedLevelName); } }

		// The scene is loaded at the end of the frame.
		public static void LoadLevel (string name) { Host.next = name; }

		public static void LoadLevel (int index) { Host.next = Host.names[index]; }

		public static void Quit () {
			Host.Print ("quit");
			Host.quit = true;
		}

		public static void OpenURL (string url) { Host.Print ("url: " + url); }
	}

	public static class RenderSettings {
		public static Material skybox;
		public static Color ambientLight;
	}

	public static class Debug {
		public static void Log (object message) {
			if ("" + message != Host.last)
				Host.Print ("" + message);
		}
	}

	public static class Handheld {
		public static void Vibrate () { Host.Print ("vibrate"); }
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	// Counts the frames' real time, whatever the time scale.
	public class WaitForSecondsRealtime : WaitForSeconds {
		public WaitForSecondsRealtime (float seconds) : base (seconds) {}
	}

	// No Java runs here: each call prints what it would call.
	public class AndroidJavaObject {
		protected string id;

		public AndroidJavaObject (string id) { this.id = id; }

		public void Call (string method) { Host.Print ("android: " + id + "." + method); }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) {}

		public T CallStatic<T> (string method) {
			Call (method);
			return (T)(object)new AndroidJavaObject (id + "." + method + "()");
		}
	}
}
