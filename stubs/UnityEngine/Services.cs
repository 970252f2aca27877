// Stand-in for the Unity engine's services (not the engine): time, input, screen, application, PlayerPrefs,
// Debug, the immediate-mode GUI, the attributes the scripts carry, and the enums they name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, IPhonePlayer, Android }
	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum Space { World, Self }

	public class SerializeField : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }
	public class RequireComponent : Attribute { public RequireComponent (Type type) { } }

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		internal static bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		internal static float mouseX, mouseY;
		internal static List<KeyCode> keysDown = new List<KeyCode> ();
		internal static List<Touch> touches = new List<Touch> ();
		public static Vector3 mousePosition;
		public static bool GetMouseButton (int button) { return held [button]; }
		public static bool GetMouseButtonDown (int button) { return down [button]; }
		public static bool GetMouseButtonUp (int button) { return up [button]; }
		public static float GetAxis (string axisName) { return axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches [index]; }

		// What the host set for one frame ends with it; held buttons stay.
		internal static void EndFrame ()
		{
			Array.Clear (down);
			Array.Clear (up);
			mouseX = mouseY = 0;
			keysDown.Clear ();
			touches.Clear ();
		}
	}

	public static class Screen
	{
		public static int width = 480, height = 800;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		// The host loads the scene at the end of this frame.
		public static void LoadLevel (string name) { Host.pendingScene = name; }
		public static void Quit () { Host.quit = true; }
		public static void OpenURL (string url) { Host.openedUrl = url; }
	}

	// Kept in memory and, where the host names a file, loaded from and saved to it.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		static Dictionary<string, string> strings = new Dictionary<string, string> ();
		static string file;

		public static int GetInt (string key, int defaultValue = 0) { return ints.TryGetValue (key, out int v) ? v : defaultValue; }
		public static string GetString (string key, string defaultValue = "") { return strings.TryGetValue (key, out string v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { ints [key] = value; Save (); }
		public static void SetString (string key, string value) { strings [key] = value; Save (); }

		public static void Save ()
		{
			if (file != null)
				File.WriteAllLines (file, ints.Select (p => "i\t" + p.Key + "\t" + p.Value).Concat (strings.Select (p => "s\t" + p.Key + "\t" + p.Value)));
		}

		internal static void Open (string path)
		{
			ints.Clear ();
			strings.Clear ();
			file = path;
			if (path == null || !File.Exists (path))
				return;
			foreach (string[] l in File.ReadAllLines (path).Select (l => l.Split ('\t', 3)).Where (l => l.Length == 3))
				if (l [0] == "i")
					ints [l [1]] = int.Parse (l [2]);
				else
					strings [l [1]] = l [2];
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Host.log.WriteLine (message); }
		public static void LogError (object message) { Host.log.WriteLine ("error: " + message); }
	}

	// The controls drawn in a pass are kept for the host; a Button reports the click the host placed inside its rect.
	public static class GUI
	{
		public static void Label (Rect position, string text, string style = null) { Host.controls.Add (new Host.Control (position, text, false)); }

		public static bool Button (Rect position, string text)
		{
			Host.controls.Add (new Host.Control (position, text, true));
			if (Host.guiClick == null || !position.Contains (Host.guiClick.Value))
				return false;
			Host.guiClick = null;
			return true;
		}
	}
}
