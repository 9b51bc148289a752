// Stands in for the Unity engine: PlayerPrefs (kept in memory for the process), Time, Input, Screen, Debug and Application.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		/// <summary>
		/// An empty body here; Unity writes the preferences to disk on Save.
		/// </summary>
		public static void Save() { }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		// Scaled time since the process started: what Invoke and Destroy count.
		internal static double clock;
	}

	public enum KeyCode { Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	public static class Input
	{
		internal static List<KeyCode> keysDown = new List<KeyCode>();
		internal static Touch[] touches = new Touch[0];

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1080 by 1920 here, while Unity reports the size of the real display.
		/// </summary>
		public static int width = 1080;
		public static int height = 1920;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = string.Empty;

		public static void LoadLevel(string name)
		{
			EngineHost.Load(name);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			if (!EngineHost.scenes.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' can't be loaded: no scene of that name is registered");
				return null;
			}
			AsyncOperation operation = new AsyncOperation { scene = name };
			EngineHost.loads.Add(operation);
			return operation;
		}
	}

	public class AsyncOperation
	{
		internal string scene;
		internal int frames;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
