// Stand-in for the Unity engine, not the engine itself: the frame loop and the small services that
// the scripts call. The host in example/ and the tests run frames through Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<IEnumerator> coroutines = new List<IEnumerator>();

		/// <summary>
		/// One frame of the given length: Awake then Start for new behaviours, Update, coroutines.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			List<MonoBehaviour> fresh = Behaviours().FindAll(b => !b.awake);
			foreach (MonoBehaviour b in fresh) { b.awake = true; Call(b, "Awake"); }
			foreach (MonoBehaviour b in fresh) if (b.enabled && !b.destroyed) Call(b, "Start");
			foreach (MonoBehaviour b in Behaviours())
				if (b.awake && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "Update");
			foreach (IEnumerator routine in coroutines.ToArray())
				if (!routine.MoveNext()) coroutines.Remove(routine);
			Input.keyDown = KeyCode.None;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		// Messages are found by name, private ones and those of base classes included.
		internal static void Call(Component c, string message)
		{
			for (Type t = c.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (m != null) { m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null); return; }
			}
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

		// Lands exactly on the target once it is within one step.
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / m);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		// deltaTime is scaled by timeScale; the UI tweens run on the unscaled frame time.
		public static float deltaTime, unscaledDeltaTime;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static KeyCode keyDown;
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();

		public static string GetString(string key)
		{
			string value;
			return values.TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value) { values[key] = value; }
	}

	/// <summary>
	/// Keeps each request for the host to act on; levels is the build order that the host sets.
	/// </summary>
	public static class Application
	{
		public static string[] levels = new string[0];
		public static int loadedLevel;
		public static string requestedLevel, openedURL;
		public static bool quitting;

		public static void LoadLevel(string name) { requestedLevel = name; }
		public static void LoadLevel(int index) { requestedLevel = levels[index]; }
		public static void OpenURL(string url) { openedURL = url; }
		public static void Quit() { quitting = true; }
	}

	// The console is standard error, so that the host's status lines stay apart.
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		// The maximum is excluded.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Texture : Object { }

	public class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName) { }
	}
}
