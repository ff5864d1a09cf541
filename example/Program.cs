/*
 * Sets up the engine once (save file, scene list, first scene) and then turns each input line into
 * changes to its shared static state: held inputs, the pending click and messages to named
 * objects. Time moves only when a frames command calls Engine.Frame. Held values stay until they
 * are set again. A click lasts one frame, because Engine.Frame clears GUI.click after OnGUI, so it
 * must come just before the frames command it is meant for.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

// Plays the game's scenes from commands read on standard input, one a line (see README.md).
// The save goes to the file named by the first argument, else jerboa.prefs here.
public static class Program
{
	public static void Main(string[] args)
	{
		string save = args.Length > 0 ? args[0] : "jerboa.prefs";
		PlayerPrefs.UseFile(save);
		Scenes.Register();
		Engine.Load("Main Menu");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string command = line.Split('#')[0].Trim();
			// An empty or comment-only line leaves command as "", so words[0] is "" and the empty
			// case ignores it.
			string[] words = command.Split(' ');
			switch (words[0])
			{
				case "frames":
					// Counts down from the given number; zero or a negative number runs no frame.
					for (int i = int.Parse(words[1]); i > 0; i--)
						Engine.Frame();
					break;
				case "axis":
				case "button":
					// Both commands write the same table; for a button, 0 releases it and any
					// other number holds it down.
					Input.held[words[1]] = Number(words[2]);
					break;
				case "click":
					GUI.click = new Vector2(Number(words[1]), Number(words[2]));
					break;
				case "send":
					// The object's name may hold spaces; the message is the last word.
					string name = command.Substring(5, command.LastIndexOf(' ') - 5);
					GameObject target = GameObject.Find(name);
					if (target == null)
						Console.WriteLine("no active object " + name);
					else
						target.SendMessage(words[^1]);
					break;
				case "show":
					Show(save);
					break;
				case "":
					break;
				default:
					Console.WriteLine("unknown command: " + command);
					break;
			}
		}
	}

	/// <summary>
	/// The invariant culture makes "1.5" parse the same whatever the machine's locale.
	/// </summary>
	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static void Show(string save)
	{
		Console.WriteLine("scene: " + Application.loadedLevelName);
		foreach ((string label, Rect rect, float alpha) in GUI.drawn)
			Console.WriteLine($"  gui \"{label}\" at ({rect.x}, {rect.y}, {rect.width}, {rect.height}) alpha {alpha:0.00}");
		// Only active objects are listed, so inactive prefabs never appear.
		foreach (GameObject go in Engine.Objects.Where(go => go.active))
		{
			string text = go.GetComponent<GUIText>()?.text ?? go.GetComponent<TextMesh>()?.text;
			Console.WriteLine($"  {Path(go.transform)} {go.transform.position}" + (text == null ? "" : $" \"{text}\""));
		}
		Console.WriteLine($"exp {jerboaSystem.pontuation}, gauge {jerboaSystem.gaugeFill:0.00}, game over {jerboaSystem.gameOver}");
		Console.WriteLine("levels: " + string.Join(", ", Scenes.keys.Select(key => key + " " + jerboaSystem.GetData(key))));
		Console.WriteLine("saved: " + (File.Exists(save) ? string.Join(", ", File.ReadAllLines(save)) : ""));
	}

	/// <summary>
	/// Builds the path from the root down, such as "/Camera Rig/Main Camera".
	/// </summary>
	static string Path(Transform t) => (t.parent == null ? "" : Path(t.parent)) + "/" + t.gameObject.name;
}
