// Player: starts the GameMain scene headless and runs it by the commands on standard input
// (wait S, tap NAME, drag NAME DX DY, state, show, quit).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// PLAYER_PREFS overrides the prefs file; without it, PlayerPrefs.txt is resolved against
		// the current working directory.
		string prefs = Environment.GetEnvironmentVariable("PLAYER_PREFS") ?? Path.GetFullPath("PlayerPrefs.txt");
		string seed = Environment.GetEnvironmentVariable("PLAYER_SEED");
		// Without PLAYER_SEED the seed is Environment.TickCount, so runs differ; set it to repeat
		// a run.
		GameMainScene.Load(prefs, seed != null ? int.Parse(seed) : Environment.TickCount);
		string line;
		// The scene request is checked before each read, so any input after it stays unread.
		while (!GameMainScene.levelRequested && (line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			// Invariant culture makes "0.5" parse as one half under any locale.
			CultureInfo inv = CultureInfo.InvariantCulture;
			switch (w[0])
			{
			case "wait": GameMainScene.Wait(float.Parse(w[1], inv)); break;
			case "tap": if (!GameMainScene.Tap(w[1])) Console.WriteLine("no active object " + w[1]); break;
			case "drag": if (!GameMainScene.Drag(w[1], float.Parse(w[2], inv), float.Parse(w[3], inv))) Console.WriteLine("no active object " + w[1]); break;
			case "state": Console.WriteLine(GameMainScene.State()); break;
			case "show": foreach (string s in GameMainScene.Show()) Console.WriteLine(s); break;
			case "quit": EngineHost.Quit(); return 0;
			default: Console.WriteLine("unknown command " + w[0]); break;
			}
		}
		if (GameMainScene.levelRequested) Console.WriteLine("scene " + Application.s_RequestedLevel + " requested: the run ends");
		else EngineHost.Quit();
		return 0;
	}
}
