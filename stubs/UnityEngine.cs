// Stand-in for the Unity engine, which is not rebuilt here: only the members the game's scripts
// call, plus Time.Advance, which plays Unity's frame loop (Start, Invoke and tweens).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// As in Unity, an object reads as true where it exists.
		public static implicit operator bool(Object o) { return o != null; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
	}

	public class Transform
	{
		public Vector3 localScale = Vector3.one;
	}

	public class GameObject : Object
	{
		public bool activeSelf { get; private set; } = true;
		public Transform transform = new Transform();
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) { this.name = name; }

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null)
			{
				MonoBehaviour.notStarted.Add(behaviour);
				behaviour.Call("Awake");
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
		internal static readonly List<MonoBehaviour> notStarted = new List<MonoBehaviour>();

		public void Invoke(string methodName, float time)
		{
			Time.Schedule(time, () => Call(methodName));
		}

		internal void Call(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(this, null);
		}
	}

	public static class Time
	{
		public static float time;
		static readonly List<Tuple<float, Action>> due = new List<Tuple<float, Action>>();

		internal static void Schedule(float delay, Action action)
		{
			due.Add(Tuple.Create(time + delay, action));
		}

		// Starts the behaviours not yet started, then runs what falls due in the next seconds, in
		// time order (ties in the order they were asked for).
		public static void Advance(float seconds)
		{
			while (MonoBehaviour.notStarted.Count > 0)
			{
				MonoBehaviour behaviour = MonoBehaviour.notStarted[0];
				MonoBehaviour.notStarted.RemoveAt(0);
				behaviour.Call("Start");
			}
			float end = time + seconds;
			Tuple<float, Action> next;
			while ((next = due.Where(d => d.Item1 <= end).OrderBy(d => d.Item1).FirstOrDefault()) != null)
			{
				due.Remove(next);
				time = next.Item1;
				next.Item2();
			}
			time = end;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The name of the scene last loaded; nothing is loaded here.
		public static string loadedScene;

		public static void LoadScene(string sceneName) { loadedScene = sceneName; }
	}
}
