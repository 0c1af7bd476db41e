// The console player: the host's part of the engine. It builds the game's scenes in code, loads
// "MenuScene" and runs typed commands from standard input until `quit` or the end of input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		int prefs = Array.IndexOf(args, "--prefs");
		PlayerPrefs.FilePath = prefs >= 0 && prefs + 1 < args.Length ? args[prefs + 1] : "PlayerPrefs.txt";
		Commands.Start();
		string line;
		while ((line = Console.ReadLine()) != null && Commands.Run(line, Console.Out))
		{
		}
	}
}
