// The host's part: starts the engine stand-in with the options, builds the level scene and plays it
// from commands on standard input, one a line.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// GameCore.LoadNextLevel reloads Application.loadedLevel, so moving to a next level rebuilds
	/// this same scene with the new active level.
	/// </summary>
	public const int GAME_SCENE = 2;

	public static void Main(string[] args)
	{
		// PlayerPrefs are kept in a file in the user's home folder.
		Host.UsePrefsFile(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".truck-level-prefs"));
		Start(args);
		string line;
		// The loop ends at the end of input or on quit, and PlayerPrefs are saved afterwards in
		// either case.
		while ((line = Console.ReadLine()) != null)
		{
			// A failing command, such as a bad number or an unknown object, is printed and the
			// loop goes on; errors from Start are not caught and end the program.
			try
			{
				if (!Run(line))
					break;
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
			}
		}
		// As the engine does when the application quits.
		PlayerPrefs.Save();
	}

	/// <summary>Options: --android, --screen WxH, --dpi N, --level N, --medical.</summary>
	public static void Start(params string[] args)
	{
		// Options are read in order; those with a value take the next argument through ++i, so a
		// missing value throws IndexOutOfRangeException.
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "--android":
					Application.platform = RuntimePlatform.Android;
					Application.isEditor = false;
					break;
				case "--screen":
					// "--screen 800x480" splits into "800" and "480".
					string[] size = args[++i].Split('x');
					Screen.width = int.Parse(size[0]);
					Screen.height = int.Parse(size[1]);
					break;
				case "--dpi":
					Screen.dpi = float.Parse(args[++i], CultureInfo.InvariantCulture);
					break;
				case "--level":
					Settings.SetActiveLevel(int.Parse(args[++i]));
					break;
				case "--medical":
					GameSettings.MEDICAL_CAR = true;
					break;
				default:
					throw new ArgumentException("unknown option " + args[i]);
			}
		}
		Host.Scenes[GAME_SCENE] = LevelScene.Build;
		Application.LoadLevel(GAME_SCENE);
		Host.Frames(2);
	}

	/// <summary>Runs one command; false on quit.</summary>
	public static bool Run(string line)
	{
		// Removing empty entries lets words be separated by several spaces, and a blank line does
		// nothing.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		switch (words[0])
		{
			case "frame":
				// "frame" with no count runs one frame.
				Host.Frames(words.Length > 1 ? int.Parse(words[1]) : 1);
				break;
			case "click":
				Host.Click(Number(words[1]), Number(words[2]));
				break;
			case "touch":
				Host.Touch(Number(words[1]), Number(words[2]));
				break;
			case "enter":
				Host.Enter(Find(words[1]), Find(words[2]));
				break;
			case "stay":
				Host.Stay(Find(words[1]), Find(words[2]));
				break;
			case "move":
				// This sets the world position, not the local one.
				Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
				break;
			case "send":
				Find(words[1]).SendMessage(words[2]);
				break;
			case "screen":
				Host.Draws.ForEach(Console.WriteLine);
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("commands: frame N, click X Y, touch X Y, enter TARGET OTHER, stay TARGET OTHER, move NAME X Y Z, send NAME MESSAGE, screen, quit");
				break;
		}
		return true;
	}

	static float Number(string word)
	{
		// The invariant culture makes "." the decimal point whatever the machine's locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static GameObject Find(string name)
	{
		// Throwing instead of returning null lets Main print which name was not found.
		GameObject found = GameObject.Find(name);
		if (found == null)
			throw new ArgumentException("no object " + name + " in the scene");
		return found;
	}
}
