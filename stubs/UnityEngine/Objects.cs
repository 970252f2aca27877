// Stand-in for the Unity engine's object model (not the engine): objects, components, a transform hierarchy,
// cameras, colliders and a raycast that hits what the host's mouse is on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object> ();
			GameObject copy = Clone ((GameObject)original, map);
			foreach (var pair in map)
				if (pair.Key is Behaviour b)
					CopyFields (b, (Behaviour)pair.Value, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Clone (GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject (src.name) { tag = src.tag };
			go.SetActive (src.activeSelf);
			map [src] = go;
			map [src.transform] = go.transform;
			foreach (Component c in src.components)
				if (!(c is Transform))
					map [c] = go.AddComponent (c.GetType ());
			foreach (Transform child in src.transform.children) {
				GameObject cc = Clone (child.gameObject, map);
				cc.transform.SetParent (go.transform, false);
				cc.transform.localPosition = child.localPosition;
				cc.transform.localRotation = child.localRotation;
				cc.transform.localScale = child.localScale;
			}
			go.transform.localScale = src.transform.localScale;
			return go;
		}

		// As the engine's serializer: public (or [SerializeField]) instance fields are copied, and a reference
		// into the copied hierarchy points to its copy.
		static void CopyFields (Behaviour from, Behaviour to, Dictionary<Object, Object> map)
		{
			to.enabled = from.enabled;
			for (Type t = from.GetType (); t != typeof(Behaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined (typeof(SerializeField))) && !f.IsNotSerialized)
						f.SetValue (to, Remap (f.GetValue (from), map));
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue (o, out Object copy))
				return copy;
			if (value is Array a && !a.GetType ().GetElementType ().IsValueType) {
				Array c = (Array)a.Clone ();
				for (int i = 0; i < c.Length; i++)
					c.SetValue (Remap (c.GetValue (i), map), i);
				return c;
			}
			return value;
		}

		public static void Destroy (Object obj)
		{
			if (obj is GameObject go) {
				go.transform.SetParent (null, true);
				go.Remove ();
			} else if (obj is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			}
		}

		public override string ToString () { return name; }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool prefab;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = (Transform)AddComponent (typeof(Transform));
			Host.objects.Add (this);
		}

		internal void Remove ()
		{
			destroyed = true;
			Host.objects.Remove (this);
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Remove ();
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.prefab; } }
		public void SetActive (bool value) { active = value; }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public static GameObject Find (string name)
		{
			return Host.objects.FirstOrDefault (o => o.name == name && o.inScene && o.activeInHierarchy);
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public Component GetComponent (string type)
		{
			return components.FirstOrDefault (c => {
				for (Type t = c.GetType (); t != null; t = t.BaseType)
					if (t.Name == type)
						return true;
				return false;
			});
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		// As the engine does: every script on the object that has the method, private ones too, the most derived first.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component c in components.ToArray ())
				Host.Call (c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Camera camera { get { return gameObject.camera; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); } }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		// As the engine does, a new parent keeps the world position, rotation and scale.
		public Transform parent { get { return parentTransform; } set { SetParent (value, true); } }

		public void SetParent (Transform value, bool worldPositionStays)
		{
			Vector3 p = position, s = lossyScale;
			Quaternion r = rotation;
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = value;
			if (value != null)
				value.children.Add (this);
			if (!worldPositionStays)
				return;
			position = p;
			rotation = r;
			Vector3 ps = value == null ? Vector3.one : value.lossyScale;
			localScale = new Vector3 (s.x / ps.x, s.y / ps.y, s.z / ps.z);
		}

		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 l = Quaternion.Inverse (rotation) * (p - position), s = lossyScale;
			return new Vector3 (l.x / s.x, l.y / s.y, l.z / s.z);
		}

		public void Translate (Vector3 v) { position = position + rotation * v; }
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }

		// The engine's old two-argument form: about the object's own position, angle in radians.
		public void RotateAround (Vector3 axis, float angle) { rotation = Quaternion.AngleAxis (angle * 180 / MathF.PI, axis) * rotation; }

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void Rotate (Vector3 eulers, Space relativeTo = Space.Self)
		{
			Quaternion q = Quaternion.Euler (eulers.x, eulers.y, eulers.z);
			rotation = relativeTo == Space.Self ? rotation * q : q * rotation;
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5;
		public Rect rect = new Rect (0, 0, 1, 1);

		public static Camera main {
			get { return Host.objects.Where (o => o.tag == "MainCamera" && o.inScene && o.activeInHierarchy).Select (o => o.camera).FirstOrDefault (c => c != null && c.enabled); }
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 l = Quaternion.Inverse (transform.rotation) * (p - transform.position);
			float h = Screen.height * rect.height, w = Screen.width * rect.width;
			return new Vector3 (Screen.width * rect.x + w / 2 + l.x / (2 * orthographicSize) * h, Screen.height * rect.y + h / 2 + l.y / (2 * orthographicSize) * h, l.z);
		}

		public Ray ScreenPointToRay (Vector3 s)
		{
			float h = Screen.height * rect.height;
			Vector3 l = new Vector3 ((s.x - Screen.width / 2f) / h * 2 * orthographicSize, (s.y - Screen.height / 2f) / h * 2 * orthographicSize, 0);
			return new Ray (transform.position + transform.rotation * l, transform.rotation * Vector3.forward);
		}
	}

	public class AudioSource : Behaviour
	{
	}

	public class Collider : Component
	{
	}

	// No geometry here: a ray hits the collider of the object that the host's mouse is on.
	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { collider = Host.mouseTarget == null ? null : Host.mouseTarget.GetComponent<Collider> () };
			return hit.collider != null;
		}
	}
}
