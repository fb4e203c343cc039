// Stand-in for Unity's services that the game's scripts call: Time, PlayerPrefs (kept in a file, as
// on a phone), Application (the Android player: OpenURL and Quit print what the phone would do),
// Screen, Debug, WaitForSeconds, AsyncOperation and SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime => EngineHost.delta_time;
		public static float timeSinceLevelLoad => (float)(EngineHost.time - EngineHost.level_load_time);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string file => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

		static Dictionary<string, object> all()
		{
			if (prefs != null)
				return prefs;
			prefs = new Dictionary<string, object>();
			if (File.Exists(file))
				foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(l => l.Length == 3))
					prefs[line[0]] = line[1] == "i" ? int.Parse(line[2]) : line[2];
			return prefs;
		}

		/// <summary>
		/// Each set rewrites the whole file at once, unlike Unity, which writes prefs to disk on
		/// PlayerPrefs.Save or when the application quits.
		/// </summary>
		static void set(string key, object value)
		{
			all()[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));
		}

		public static int GetInt(string key, int default_value = 0) => all().TryGetValue(key, out object v) && v is int i ? i : default_value;
		public static void SetInt(string key, int value) => set(key, value);
		public static string GetString(string key, string default_value = "") => all().TryGetValue(key, out object v) && v is string s ? s : default_value;
		public static void SetString(string key, string value) => set(key, value);
		public static bool HasKey(string key) => all().ContainsKey(key);

		public static void DeleteAll()
		{
			prefs = new Dictionary<string, object>();
			File.Delete(file);
		}
	}

	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>
		/// Fixed at Android here, whatever machine runs the code, whereas Unity reports the
		/// platform that is actually running.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

		public static void Quit()
		{
			Console.WriteLine("Quit");
			EngineHost.QuitRequested = true;
		}
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
		public static ScreenOrientation orientation;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("error: " + message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(string name) => EngineHost.load_async(name);
		public static Scene GetActiveScene() => new Scene { name = EngineHost.active_scene };
	}
}
