using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the scenes that example/ builds with a player's commands, and reads what a player sees.
/// </summary>
static class Play
{
	static Play()
	{
		Scenes.Register();
	}

	/// <summary>
	/// A fresh install: no preferences, time and volume at 1; then the scene loads.
	/// </summary>
	public static void Start(int scene, string level = null, Action prefs = null)
	{
		PlayerPrefs.DeleteAll();
		prefs?.Invoke();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		StoreManager.currentItem = 0;
		StoreManager.LoadedLevel = level;
		PlayerCarExtraEffects.NosStat = false;
		EngineHost.Load(scene);
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	public static string Run(params string[] commands)
	{
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			foreach (string command in commands)
				Program.Command(command);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>
	/// The car passes its checkpoints from step to step, 1 to 5 on each lap.
	/// </summary>
	public static void Drive(string car, int from, int to)
	{
		for (int step = from; step <= to; step++)
			Run("enter " + car + " " + ((step - 1) % 5 + 1));
	}

	public static T Get<T>(string name) { return Program.Find(name).GetComponent<T>(); }

	public static bool Shows(string name) { return GameObject.Find(name) != null; }

	public static string Text(string name) { return Get<Text>(name).text; }
}
