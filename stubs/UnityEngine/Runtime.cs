// Stand-in for the Unity engine's static services (not Unity): preferences, scene loading, input,
// time and quality. What a device would do is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Kept in memory for the run; a missing key reads as "" or 0.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static string GetString(string key) { return strings.TryGetValue(key, out string value) ? value : string.Empty; }
		public static void SetString(string key, string value) { strings[key] = value; }
		public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }

		public static void DeleteAll()
		{
			strings.Clear();
			ints.Clear();
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// The load takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index) { EngineHost.RequestLoad(index); }
		public static void LoadLevel(string name) { EngineHost.RequestLoad(EngineHost.IndexOf(name)); }

		public static void Quit()
		{
			Console.WriteLine("quit");
			EngineHost.Quitting = true;
		}

		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return EngineHost.key == key; }
		public static int touchCount { get { return EngineHost.touch.HasValue ? 1 : 0; } }
		public static Touch GetTouch(int index) { return EngineHost.touch.Value; }
	}

	public static class Time
	{
		public static float timeScale = 1f;

		/// <summary>
		/// The frame's seconds times timeScale.
		/// </summary>
		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// Six levels, 0 to 5; the level stays within them.
	/// </summary>
	public static class QualitySettings
	{
		const int Highest = 5;
		static int level = 3;

		public static void IncreaseLevel() { if (level < Highest) level++; }
		public static void DecreaseLevel() { if (level > 0) level--; }
		public static int GetQualityLevel() { return level; }
	}
}
