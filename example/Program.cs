/*
 * Drives the game from text: it registers the scenes, loads scene 0, then reads standard input one
 * line at a time and turns each line into simulated input or a printed report. Commands that act
 * on the game run one frame afterwards, and "wait" runs many. "show" and "pref" only print and run
 * no frame. A command whose target is missing or not interactable prints a message and runs no
 * frame. The loop checks Quitting before reading, so it ends after the command during which the
 * game quit, or at the end of input.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads scene 0, then takes a player's commands from standard input, one a line,
/// until its end or until the game quits.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		EngineHost.Load(0);
		string line;
		while (!EngineHost.Quitting && (line = Console.ReadLine()) != null)
			Command(line);
	}

	/// <summary>
	/// The scene's object of that name, an active one first.
	/// </summary>
	public static GameObject Find(string name)
	{
		// GameObject.Find only returns active objects, so the fallback searches every object in
		// the scene, inactive ones included; this lets "show" describe hidden panels.
		return GameObject.Find(name) ?? EngineHost.Objects.FirstOrDefault(o => o.name == name);
	}

	public static void Command(string line)
	{
		// Splitting into at most two parts keeps everything after the command word intact. For
		// example, "enter PlayerCar 3" gives "enter" and "PlayerCar 3", and Enter splits that
		// again. An empty line gives an empty command, which reaches the default case.
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
		float number;
		// Parsing with the invariant culture means "0.5" reads the same on any locale; the result
		// only gates the "drag" and "wait" cases.
		bool isNumber = float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		switch (words[0])
		{
			case "click":
				Press(rest, button => button.onClick);
				break;
			case "hold":
				Press(rest, button => button.onDown);
				break;
			case "release":
				Press(rest, button => button.onUp);
				break;
			case "key" when rest == "escape":
				EngineHost.Press(KeyCode.Escape);
				EngineHost.Frame();
				break;
			case "drag" when isNumber:
				EngineHost.Drag(number);
				EngineHost.Frame();
				break;
			case "wait" when isNumber:
				// Seconds are turned into a frame count at FrameSeconds each. For example, "wait
				// 1" runs 30 frames, and "wait 0.01" rounds 0.3 down to zero and runs none.
				for (int i = (int)Math.Round(number / EngineHost.FrameSeconds); i > 0; i--)
					EngineHost.Frame();
				break;
			case "enter":
				Enter(rest.Split(' ', 2));
				break;
			case "speed" when int.TryParse(rest, out _):
				GameObject label = GameObject.Find("KMH Label");
				if (label == null)
					Console.WriteLine("no KMH Label shows");
				else
				{
					label.GetComponent<Text>().text = rest;
					EngineHost.Frame();
				}
				break;
			// This guarded case must stay above the plain "show" case: a bare "show" prints the
			// global state, and "show name" describes one object.
			case "show" when rest == string.Empty:
				Console.WriteLine("scene " + Application.loadedLevel + " " + Application.loadedLevelName + "; timeScale " + Time.timeScale + "; volume " + AudioListener.volume);
				break;
			case "show":
				GameObject shown = Find(rest);
				Console.WriteLine(shown == null ? "no object " + rest : Describe(shown));
				break;
			case "pref":
				string text = PlayerPrefs.GetString(rest);
				// An empty string from GetString falls back to the int value. A key stored as the
				// int 5000 therefore prints "5000".
				Console.WriteLine(rest + " = " + (text != string.Empty ? text : PlayerPrefs.GetInt(rest).ToString()));
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	/// <summary>
	/// A button can be pressed only while it shows and is interactable.
	/// </summary>
	static void Press(string name, Func<Button, Action> handler)
	{
		// Only an active object can be pressed, because GameObject.Find skips inactive ones.
		Button button = GameObject.Find(name)?.GetComponent<Button>();
		if (button == null)
			Console.WriteLine("no button " + name + " shows");
		else if (!button.interactable)
			Console.WriteLine(name + " is not interactable");
		else
		{
			Action action = handler(button);
			// A button without the chosen handler, such as one with no onDown, does nothing, yet
			// the frame still runs. Guard prints an exception from the handler instead of ending
			// the host.
			if (action != null)
				EngineHost.Guard(name, action);
			EngineHost.Frame();
		}
	}

	static void Enter(string[] names)
	{
		GameObject car = GameObject.Find(names[0]);
		GameObject target = names.Length > 1 ? GameObject.Find(names[1]) : null;
		if (car == null || target == null)
			Console.WriteLine("no " + (car == null ? names[0] : names.Length > 1 ? names[1] : "target"));
		else
		{
			// A false result is reported as solid. Both objects came from GameObject.Find, so both
			// are active, and a missing collider reads as solid too.
			if (!EngineHost.Trigger(car, target))
				Console.WriteLine(names[1] + " is solid");
			EngineHost.Frame();
		}
	}

	static string Describe(GameObject o)
	{
		var parts = new List<string> { o.name + ": " + (o.activeInHierarchy ? "active" : "inactive") };
		foreach (Component c in o.GetComponents<Component>())
		{
			// Behaviours start with " on" or " off". The cases below that use = replace this
			// prefix, and those that use += append to it.
			string state = c is Behaviour b ? (b.enabled ? " on" : " off") : string.Empty;
			switch (c)
			{
				// RectTransform must be tested before Transform, because it is a Transform and
				// would otherwise be caught by the next case.
				case RectTransform rect:
					state = " at " + rect.anchoredPosition;
					break;
				case Transform t:
					state = " at " + t.position + " rotation " + t.eulerAngles;
					break;
				case Text text:
					state += " \"" + text.text + "\"";
					break;
				case Image image:
					state += " fill " + image.fillAmount + " colour " + image.color + " sprite " + image.sprite;
					break;
				case Button button:
					state += button.interactable ? " interactable" : " not interactable";
					break;
				case CanvasGroup group:
					state = " alpha " + group.alpha;
					break;
				case Collider collider:
					state = collider.isTrigger ? " trigger" : " solid";
					break;
				case Renderer renderer:
					// This reads the first material, so a renderer with an empty materials array
					// would throw here.
					state = (renderer.enabled ? " on" : " off") + " offset " + renderer.materials[0].GetTextureOffset("_MainTex");
					break;
				case RCCCarControllerV2 car:
					state += " engineRunning " + car.engineRunning + " maxspeed " + car.maxspeed + " maxEngineRPM " + car.maxEngineRPM
						+ " engineTorque " + car.engineTorque + " gasInput " + car.gasInput + " brakeInput " + car.brakeInput;
					break;
			}
			parts.Add(c.GetType().Name + state);
		}
		return string.Join("; ", parts);
	}
}
