using System;
using UnityEngine;

/// <summary>
/// Starts the game: dotnet run --project example [-- SCENE], then commands on standard input.
/// </summary>
public static class Program {

	public static void Main (string[] args) {
		game.start (args.Length > 0 ? args [0] : "main_menu");
		string line;
		while (!EngineHost.QuitRequested && (line = Console.ReadLine ()) != null)
			game.run (line);
	}
}
