// Stand-in for the Unity engine, not the engine itself: the objects, components and transforms
// that the scripts call, kept in one flat scene.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// A component leaves its GameObject; a GameObject leaves the scene with its children.
		/// </summary>
		public static void Destroy(Object obj)
		{
			// Destruction takes effect at once here, inside the call, unlike Unity, which delays
			// it to the end of the current frame.
			if (obj == null) return;
			obj.destroyed = true;
			if (obj is Component) ((Component)obj).gameObject.components.Remove((Component)obj);
			GameObject go = obj as GameObject;
			if ((object)go == null) return;
			GameObject.all.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			foreach (GameObject go in GameObject.all)
				if (go.activeInHierarchy && go.GetComponent<T>() != null) return go.GetComponent<T>();
			return null;
		}

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public class GameObject : Object
	{
		public static List<GameObject> all = new List<GameObject>();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// The new component's Awake waits for the next Engine.Frame here, unlike Unity, which
			// calls Awake inside AddComponent on an active object.
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName)
		{
			// A message with no receiver passes silently here, unlike Unity, whose default
			// SendMessage logs an error.
			foreach (Component c in components.ToArray()) Engine.Call(c, methodName);
		}

		public static GameObject Find(string name) { return all.Find(g => g.name == name && g.activeInHierarchy); }

		public static GameObject FindGameObjectWithTag(string tag) { return all.Find(g => g.tag == tag && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake;

		// Runs to the first yield now; `yield return null` resumes in the next frame.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) Engine.coroutines.Add(routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		internal List<Transform> children = new List<Transform>();
		Transform mParent;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform FindChild(string name) { return children.Find(c => c.gameObject.name == name); }

		/// <summary>
		/// Turns the position about the axis through point by angle degrees (Rodrigues' formula).
		/// </summary>
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Vector3 v = position - point, k = axis * (1f / axis.magnitude);
			double a = angle * System.Math.PI / 180;
			float cos = (float)System.Math.Cos(a), sin = (float)System.Math.Sin(a);
			Vector3 kxv = new Vector3(k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
			float kv = k.x * v.x + k.y * v.y + k.z * v.z;
			position = point + v * cos + kxv * sin + k * (kv * (1 - cos));
		}
	}
}
