// The host part of the engine stand-in (not the engine): what the engine does around the scripts. It runs a frame,
// puts the mouse on an object, sets input for the next frame, keeps prefabs out of the scene, loads scenes through
// the loader the host gives, keeps the GUI controls of the last pass and clicks one by its text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public record Control (Rect rect, string text, bool button);

		public static List<GameObject> objects = new List<GameObject> ();
		public static List<Control> controls = new List<Control> ();
		// Gives the builder of a scene, or null for a scene the host does not have.
		public static Func<string, Action> sceneLoader;
		public static string scene = "", pendingScene, openedUrl;
		public static bool quit;
		public static GameObject mouseTarget;
		public static TextWriter log = Console.Error;
		internal static Vector2? guiClick;
		static HashSet<Behaviour> awoken = new HashSet<Behaviour> (), started = new HashSet<Behaviour> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		// A fresh engine: no objects, time at 0, no input, PlayerPrefs in memory or from the named file.
		public static void Reset (string prefsFile = null)
		{
			Clear ();
			PlayerPrefs.Open (prefsFile);
			Time.time = 0;
			Time.timeScale = 1;
			Input.held = new bool[3];
			Input.EndFrame ();
			scene = "";
			quit = false;
			openedUrl = null;
		}

		static void Clear ()
		{
			foreach (GameObject o in objects.ToArray ())
				o.destroyed = true;
			objects.Clear ();
			awoken.Clear ();
			started.Clear ();
			controls.Clear ();
			pendingScene = null;
			mouseTarget = null;
		}

		// The old scene goes, then the host's loader builds the new one; where it has none, the scene stays.
		public static void Load (string name)
		{
			Action build = sceneLoader == null ? null : sceneLoader (name);
			pendingScene = null;
			if (build == null) {
				log.WriteLine ("scene " + name + " is not part of this host; staying in " + scene);
				return;
			}
			Clear ();
			scene = name;
			build ();
		}

		public static GameObject Prefab (string name)
		{
			GameObject go = new GameObject (name);
			go.prefab = true;
			return go;
		}

		public static void Frame (float seconds = 1 / 30f)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Behaviour[] live = Live ().ToArray ();
			foreach (Behaviour b in live.Where (b => awoken.Add (b)))
				Call (b, "Awake");
			foreach (Behaviour b in live.Where (b => IsLive (b) && started.Add (b)))
				Call (b, "Start");
			foreach (string step in new[] { "Update", "LateUpdate" })
				foreach (Behaviour b in Live ().Where (started.Contains).ToArray ())
					Call (b, step);
			controls = new List<Control> ();
			foreach (Behaviour b in Live ().Where (started.Contains).ToArray ())
				Call (b, "OnGUI");
			guiClick = null;
			Input.EndFrame ();
			if (pendingScene != null)
				Load (pendingScene);
		}

		static IEnumerable<Behaviour> Live ()
		{
			return objects.ToArray ().SelectMany (o => o.components.OfType<Behaviour> ()).Where (IsLive);
		}

		static bool IsLive (Behaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;
		}

		// Calls a script's method by name, private ones too, the most derived first; an exception in it is
		// reported and the frame goes on, as the engine does.
		public static void Call (Component c, string name, object value = null)
		{
			MethodInfo m = Find (c.GetType (), name);
			if (m == null)
				return;
			try {
				m.Invoke (c, m.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				log.WriteLine ("exception in " + c.GetType ().Name + "." + name + ": " + e.InnerException);
			}
		}

		static MethodInfo Find (Type type, string name)
		{
			if (methods.TryGetValue ((type, name), out MethodInfo found))
				return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				found = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length <= 1);
			return methods [(type, name)] = found;
		}

		// The last made object of the scene with this name, active or not.
		public static GameObject Find (string name)
		{
			return objects.LastOrDefault (o => o.name == name && o.inScene);
		}

		// The components of this type on the scene's active objects.
		public static IEnumerable<T> InScene<T> ()
		{
			return objects.Where (o => o.inScene && o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ());
		}

		// The mouse goes down on an object (its collider is what a ray hits) and comes up on it again.
		public static void Press (GameObject target)
		{
			mouseTarget = target;
			Input.held [0] = Input.down [0] = true;
			target.SendMessage ("OnMouseDown");
		}

		public static void Release ()
		{
			Input.held [0] = false;
			Input.up [0] = true;
			if (mouseTarget != null)
				mouseTarget.SendMessage ("OnMouseUp");
		}

		public static void Mouse (int button, bool pressed, Vector3 position)
		{
			Input.mousePosition = position;
			Input.held [button] = pressed;
			(pressed ? Input.down : Input.up) [button] = true;
		}

		public static void Drag (float dx, float dy)
		{
			Input.mouseX = dx;
			Input.mouseY = dy;
			Input.mousePosition += new Vector3 (dx, dy, 0);
		}

		public static void Key (KeyCode key) { Input.keysDown.Add (key); }
		public static void Touch (TouchPhase phase, Vector2 position) { Input.touches.Add (new Touch { phase = phase, position = position }); }

		// The next GUI pass sees a click inside the rect of the control drawn last with this text.
		public static bool ClickGUI (string text)
		{
			Control c = controls.FirstOrDefault (c => c.button && c.text.Trim () == text);
			if (c == null)
				return false;
			guiClick = new Vector2 (c.rect.x + c.rect.width / 2, c.rect.y + c.rect.height / 2);
			return true;
		}
	}
}
