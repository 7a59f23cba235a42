using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: builds the scene, then reads one command a line from standard input, runs its
/// frames and prints a status line. `--editor` runs as in the editor, where Left Control fires.
///   touch X Y SECONDS   hold a touch at screen pixel X, Y (origin bottom-left) that long
///   key SECONDS         hold Left Control that long
///   wait SECONDS        run frames with no input
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		FireButton fire = Scene.Build();
		if (args.Contains("--editor"))
		{
			Application.platform = RuntimePlatform.WindowsEditor;
		}
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			try
			{
				switch (words[0])
				{
					case "touch":
						Host.Run(Number(words[3]), new Vector2(Number(words[1]), Number(words[2])), false);
						break;
					case "key":
						Host.Run(Number(words[1]), null, true);
						break;
					case "wait":
						Host.Run(Number(words[1]), null, false);
						break;
					default:
						throw new FormatException();
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.Error.WriteLine("not a command: '" + line + "'; use touch X Y SECONDS, key SECONDS or wait SECONDS");
				continue;
			}
			Console.WriteLine(Status(fire));
		}
	}

	private static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	private static string Status(FireButton fire)
	{
		return string.Format(CultureInfo.InvariantCulture,
			"{0,6:F2}s  tally '{1}'  score {2}  mounted {3}  jump {4}  getOn {5}  getOff {6}  zoom {7}  fireLock {8}  string {9}  arrowsOut {10}  deerLeft {11}",
			Time.time, GUI.labelText, GameController.score, FireButton.enableHorse, FireButton.jump, FireButton.getOn, FireButton.getOff,
			fire.zoomScript.enabled, !fire.fireAllowed, fire.stickToScript.disabled ? "rest" : "hand",
			fire.arrows.Count(a => a.parent != fire.quiver), Scene.deer.Count(d => GameObject.Find(d) != null));
	}
}
