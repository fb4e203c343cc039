/*
 * Serves as the base for the level tests. The constructor points PlayerPrefs at a temp file,
 * resets the engine and the static game state that outlives a test, and sends the console into a
 * buffer that Dispose hands back. The helpers drive the example with string commands and read
 * objects back by name.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh through the example (its scenes and commands), with empty
/// prefs, and reads what the screen and the console would show.
/// </summary>
public abstract class game_test : IDisposable {

	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter ();

	protected game_test () {
		// This must run first: PlayerPrefs reads the variable on every access, so the DeleteAll
		// below deletes the temp file rather than the default playerprefs.txt.
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", Path.Combine (Path.GetTempPath (), "game_tests_playerprefs.txt"));
		EngineHost.Reset ();
		PlayerPrefs.DeleteAll ();
		Billing.Store.paid = false;
		IngameGui.rate_us_iterator = 1;
		Console.SetOut (output);
	}

	public void Dispose () => Console.SetOut (console);

	protected static void start (string scene = "main_menu") => game.start (scene);

	protected static void run (params string[] commands) {
		foreach (string command in commands)
			game.run (command);
	}

	/// <summary>
	/// The buffer is cleared after reading, so each call returns only what was printed since the
	/// previous call.
	/// </summary>
	protected string printed () {
		string s = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return s;
	}

	protected static GameObject find (string name) => EngineHost.Objects.LastOrDefault (o => o.name == name);
	protected static bool shown (string name) => find (name) != null && find (name).activeInHierarchy;
	protected static string text (string name) => find (name).GetComponent<Text> ().text;
	protected static string scene () => UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name;

	protected static void pick_level (int level = 1) => run ("click Canvas play_btn_presssed", "click Canvas level_btn_pressed " + level);
}
