/*
 * Drives the game from text commands. start sets the invariant culture, builds the named scene
 * through EngineHost and runs one frame so that the scripts' Start methods run. Each non-empty
 * line runs one command and then exactly one more frame, so an unknown command still advances
 * time. click finds an active object, calls its scripts' matching methods by reflection and
 * converts a text argument through convert. show walks the active objects from the roots down.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part, as Unity's player does it: loads a scene, runs the frames and hands button
/// presses to the scripts; `show` prints the screen as text.
/// </summary>
public static class game {

	const float frame_time = 1f / 30f;

	public static void start (string scene) {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		scenes.register ();
		EngineHost.LoadScene (scene);
		EngineHost.RunFrame (frame_time);
	}

	/// <summary>Runs one command (click, wait, show), then a frame.</summary>
	public static void run (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		if (words [0] == "click" && words.Length >= 3)
			click (words [1], words [2], words.Length > 3 ? string.Join (" ", words.Skip (3)) : null);
		else if (words [0] == "wait" && words.Length == 2) {
			// Seconds become a count of frames. For wait 1, 1 / (1/30) = 30, so the loop runs 29
			// frames and the frame at the end of run makes 30. For wait 0, only that final frame
			// runs.
			double frames = Math.Round (float.Parse (words [1]) / frame_time);
			for (int i = 1; i < frames; i++)
				EngineHost.RunFrame (frame_time);
		}
		else if (words [0] == "show")
			foreach (GameObject root in EngineHost.Objects.Where (o => o.transform.parent == null && o.activeSelf))
				show (root, "");
		else
			Console.WriteLine ("commands: click OBJECT METHOD [ARG], wait SECONDS, show");
		EngineHost.RunFrame (frame_time);
	}

	static void click (string name, string method, string arg) {
		GameObject target = EngineHost.Objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		if (target == null) {
			Console.WriteLine (EngineHost.Objects.Any (o => o.name == name) ? name + " is hidden: it can't be clicked" : "no object " + name);
			return;
		}
		// GetMethods with no flags lists only public methods. Every script on the object that has
		// a method of that name is called, in component order, provided the method takes 0
		// parameters without ARG or 1 parameter with ARG.
		var calls = target.GetComponents<MonoBehaviour> ().SelectMany (b => b.GetType ().GetMethods ().Where (m => m.Name == method && m.GetParameters ().Length == (arg == null ? 0 : 1)).Select (m => (b, m))).ToList ();
		if (calls.Count == 0)
			Console.WriteLine (name + " has no method " + method + (arg == null ? "()" : "(ARG)"));
		foreach (var (script, m) in calls) {
			try {
				m.Invoke (script, arg == null ? null : new[] { convert (arg, m.GetParameters () [0].ParameterType) });
			} catch (Exception e) {
				// Reflection wraps a script's exception in TargetInvocationException, so the inner
				// exception is the one reported; a conversion error from convert arrives
				// unwrapped.
				Exception cause = e.InnerException ?? e;
				Console.WriteLine ("error: " + cause.GetType ().Name + ": " + cause.Message);
			}
		}
	}

	static object convert (string arg, Type type) {
		if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom (type)) {
			// Among objects with that name, active ones sort first; the argument becomes null when
			// no object has the name.
			GameObject go = EngineHost.Objects.Where (o => o.name == arg).OrderBy (o => !o.activeInHierarchy).FirstOrDefault ();
			return type == typeof(GameObject) || go == null ? go : go.GetComponent (type);
		}
		return type == typeof(string) ? arg : Convert.ChangeType (arg, type, CultureInfo.InvariantCulture);
	}

	static void show (GameObject go, string indent) {
		string line = indent + go.name;
		Text text = go.GetComponent<Text> ();
		if (text != null)
			line += " \"" + text.text + "\"";
		Image image = go.GetComponent<Image> ();
		if (image != null)
			line += " fill=" + image.fillAmount.ToString ("0.##") + (image.sprite != null ? " sprite=" + image.sprite.name : "");
		Renderer renderer = go.GetComponent<Renderer> ();
		if (renderer != null && renderer.material.mainTexture != null)
			line += " texture=" + renderer.material.mainTexture.name;
		if (!(go.transform is RectTransform)) {
			Vector3 p = go.transform.position;
			line += string.Format (" ({0:0.##}, {1:0.##}, {2:0.##})", p.x, p.y, p.z);
		}
		Console.WriteLine (line);
		for (int i = 0; i < go.transform.childCount; i++)
			if (go.transform.GetChild (i).gameObject.activeSelf)
				show (go.transform.GetChild (i).gameObject, indent + "  ");
	}
}
