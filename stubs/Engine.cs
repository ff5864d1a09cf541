// Stand-in for the Unity engine: the player loop, scenes, messages, input, GUI and PlayerPrefs.
// Engine is the host's side: it registers the scenes (built in code) and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<(string name, Action build)> levels = new List<(string, Action)>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static int frame, nextLevel = -1;

		public static IEnumerable<GameObject> Objects => objects;

		public static void AddLevel(string name, Action build) => levels.Add((name, build));

		internal static int LevelIndex(string name) => levels.FindIndex(level => level.name == name);

		internal static void LoadLevel(int index, string level)
		{
			if (index >= 0 && index < levels.Count)
				nextLevel = index;
			else
				Console.WriteLine("Level " + level + " couldn't be loaded because it has not been added to the build settings.");
		}

		// Loads a scene at once: every object of the old scene goes, the new one is built.
		public static void Load(string name)
		{
			int index = LevelIndex(name);
			foreach (GameObject go in objects)
				go.destroyed = true;
			objects.Clear();
			doomed.Clear();
			coroutines.Clear();
			nextLevel = -1;
			Application.loadedLevelName = name;
			Console.WriteLine("Loaded level " + index + " \"" + name + "\"");
			levels[index].build();
		}

		// One frame: Main() and Start for new behaviours, FixedUpdate, Update, coroutines, OnGUI,
		// then the objects destroyed in the frame go and a scene asked for is loaded.
		public static void Frame()
		{
			frame++;
			Each(behaviour => !behaviour.started, behaviour =>
			{
				behaviour.started = true;
				Call(behaviour, "Main");
				Call(behaviour, "Start");
			});
			Each(behaviour => behaviour.started, behaviour => Call(behaviour, "FixedUpdate"));
			Each(behaviour => behaviour.started, behaviour => Call(behaviour, "Update"));
			foreach (Coroutine coroutine in coroutines.ToArray())
				if (coroutine.frame != frame)
					coroutine.Step();
			coroutines.RemoveAll(coroutine => coroutine.done);
			GUI.drawn.Clear();
			Each(behaviour => behaviour.started, behaviour =>
			{
				GUI.color = Color.white;
				Call(behaviour, "OnGUI");
			});
			GUI.click = null;
			foreach (Object o in doomed.ToArray())
				Kill(o);
			doomed.Clear();
			if (nextLevel >= 0)
				Load(levels[nextLevel].name);
		}

		static void Each(Func<MonoBehaviour, bool> which, Action<MonoBehaviour> act)
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component component in go.components.ToArray())
					if (go.active && component is MonoBehaviour behaviour && behaviour.enabled && !behaviour.Dead && which(behaviour))
						act(behaviour);
		}

		static void Kill(Object o)
		{
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
					Kill(child.gameObject);
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
			}
			o.destroyed = true;
		}

		// Delivers a message to every behaviour of the object; false when none has the method.
		internal static bool Send(GameObject go, string name, object value)
		{
			bool received = false;
			foreach (Component component in go.components.ToArray())
				received |= Call(component, name, value);
			return received;
		}

		// Unity's rule: the method of that name whose one parameter takes the value, else the one with
		// none. A returned IEnumerator runs as a coroutine; an exception is logged and play goes on.
		internal static bool Call(Component component, string name, object value = null)
		{
			if (!(component is MonoBehaviour behaviour))
				return false;
			MethodInfo[] methods = behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == name).ToArray();
			MethodInfo method = methods.FirstOrDefault(m => value != null && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
				?? methods.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (method == null)
				return false;
			try
			{
				if (method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator routine)
					behaviour.StartCoroutine_Auto(routine);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + " in " + behaviour.GetType().Name + "." + name + ": " + e.InnerException.Message);
			}
			return true;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static void LoadLevel(int index) => Engine.LoadLevel(index, index.ToString());
		public static void LoadLevel(string name) => Engine.LoadLevel(Engine.LevelIndex(name), "'" + name + "'");
	}

	public static class Time
	{
		public static float deltaTime => 0.02f;
		public static float timeScale = 1;
		internal static float time => Engine.frame * deltaTime;
	}

	public static class Screen
	{
		public static int width => 800;
		public static int height => 600;
		public static bool lockCursor;
	}

	public static class Input
	{
		// Axes and buttons as the host holds them; a button is down while its value is not 0.
		public static Dictionary<string, float> held = new Dictionary<string, float>();
		public static float GetAxis(string axisName) => held.TryGetValue(axisName, out float value) ? value : 0;
		public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0;
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;
		public static Color color = Color.white;
		// The host's click for the next frame's OnGUI (top-left origin), and what the last frame drew.
		public static Vector2? click;
		public static List<(string label, Rect rect, float alpha)> drawn = new List<(string, Rect, float)>();

		public static bool Button(Rect position, string text)
		{
			Box(position, text);
			return click.HasValue && position.Contains(click.Value);
		}

		public static void Box(Rect position, string text) => drawn.Add((text, position, color.a));
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string path;

		// The host names the save file, a line "key=value" a key; what it holds is read at once.
		public static void UseFile(string file)
		{
			path = file;
			values.Clear();
			if (File.Exists(file))
				foreach (string[] pair in File.ReadAllLines(file).Select(line => line.Split('=')))
					values[pair[0]] = int.Parse(pair[1]);
		}

		public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
		public static bool HasKey(string key) => values.ContainsKey(key);

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			values.Clear();
			Save();
		}

		static void Save() => File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
	}
}
