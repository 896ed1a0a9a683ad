// The start: does the engine's part and no more. It opens scene "menunew" and plays the game from commands
// on standard input, one a line (README lists them).
using System;
using System.Globalization;
using UnityEngine;

// Registers the scene builders, loads "menunew", then reads standard input until it ends, turning
// each line into a tap, a hit, a message, a wait, a scene load or a print of the scene. Tap, hit
// and send act on the active object named by the second word, and any exception a command throws
// is printed before the next line is read.
Scenes.Register();
Host.Load("menunew");
string line;
while ((line = Console.ReadLine()) != null) {
	string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (word.Length == 0) continue;
	// A name with no active object leaves target null, so tap, hit and send fall through to the
	// "no active object" case.
	GameObject target = word.Length > 1 ? GameObject.Find(word[1]) : null;
	try {
		switch (word[0]) {
		case "tap" when target != null && target.guiTexture != null:
			Rect r = target.guiTexture.GetScreenRect();
			// The tap lands on the texture's centre: a rect at 100,200 sized 80x40 is tapped at
			// 140,220.
			Host.Tap(new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0));
			break;
		case "tapat" when word.Length == 3:
			Host.Tap(new Vector3(Number(word[1]), Number(word[2]), 0));
			break;
		case "hit" when target != null:
			Host.Hit(target);
			break;
		case "send" when target != null && word.Length == 3:
			target.SendMessage(word[2]);
			break;
		case "wait" when word.Length == 2:
			Host.Run(Number(word[1]));
			break;
		case "scene" when word.Length == 2:
			Host.Load(word[1]);
			break;
		case "show":
			Host.Show();
			break;
		case "tap":
		case "hit":
		case "send":
			Console.WriteLine("no active object to " + word[0] + ": " + (word.Length > 1 ? word[1] : ""));
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}
	catch (Exception e) {
		Console.WriteLine("error: " + e);
	}
}

// The invariant culture makes "0.5" parse the same under any locale, and text that is not a number
// throws into the catch above.
static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
