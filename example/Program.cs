// The start: it does the engine's part and no more. It registers the scenes, loads scene 0 and reads
// typed commands from standard input, one a line: hold KEY, release KEY, press KEY (KeyCode names),
// click TEXT (a button's text or texture name) and frames N, after which it prints the scene's name
// and what the last frame showed. It ends at the end of input or when the game quits.
using System;
using UnityEngine;

public static class Program {

	public static void Main () {
		Scenes.Register();
		Host.Load(0);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(new[] { ' ' }, 2);
			string argument = words.Length > 1 ? words[1] : "";
			switch (words[0]) {
				case "hold": Host.Hold(Key(argument)); break;
				case "release": Host.Release(Key(argument)); break;
				case "press": Host.Press(Key(argument)); break;
				case "click": Host.Click(argument); break;
				case "frames":
					Host.Frames(int.Parse(argument));
					Console.WriteLine(Host.scenes[Application.loadedLevel].Key + ": " + string.Join(" | ", Host.shown));
					break;
			}
		}
	}

	static KeyCode Key (string name) {
		return (KeyCode)Enum.Parse(typeof(KeyCode), name);
	}
}
