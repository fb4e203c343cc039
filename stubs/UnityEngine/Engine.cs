// Stand-in for Unity's player loop. Unity's player does this part: it keeps the scene's objects,
// calls the scripts' lifecycle methods (Awake, OnEnable, Start, FixedUpdate, Update, OnDisable),
// runs coroutines, Invoke and delayed Destroy on scaled time, and loads scenes. EngineHost is the
// small public entry through which the host (the example, the tests) registers the scenes that it
// builds in code, loads the first one and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo[]> method_cache = new Dictionary<(Type, string), MethodInfo[]>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(double at, MonoBehaviour owner, string method)> invokes = new List<(double, MonoBehaviour, string)>();
		internal static readonly List<(double at, Object obj)> delayed_destroys = new List<(double, Object)>();
		internal static readonly List<Object> destroy_queue = new List<Object>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static bool building;
		internal static double time, level_load_time;
		internal static float delta_time;
		internal static int frame;
		internal static string active_scene = "";

		/// <summary>Set when the game calls Application.Quit.</summary>
		public static bool QuitRequested;

		/// <summary>Every object of the loaded scenes, active or not, in the order of creation.</summary>
		public static IReadOnlyList<GameObject> Objects => objects;

		public static void RegisterScene(string name, Action build) => scenes[name] = build;

		/// <summary>Loads a scene at once, as the player loads its first scene.</summary>
		public static void LoadScene(string name) => load(name);

		/// <summary>Takes an object and its children out of the scene: a prefab, which scripts Instantiate.</summary>
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
				Prefab(child.gameObject);
			return go;
		}

		/// <summary>Clears every object, DontDestroyOnLoad ones too, and the clock: a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList())
				go.keep_on_load = false;
			clear_scene();
			time = level_load_time = 0;
			delta_time = 0;
			Time.timeScale = 1;
			loads.Clear();
			QuitRequested = false;
		}

		public static void RunFrame(float seconds)
		{
			frame++;
			delta_time = seconds * Time.timeScale;
			time += delta_time;
			List<MonoBehaviour> all = behaviours();
			foreach (MonoBehaviour b in all.Where(b => b.live && !b.started))
			{
				b.started = true;
				call(b, "Start");
			}
			foreach (string phase in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour b in all.Where(b => b.started))
					if (b.live)
						call(b, phase);
			foreach (var invoke in invokes.Where(i => i.at <= time + 1e-6).ToList())
			{
				invokes.Remove(invoke);
				if (invoke.owner)
					call(invoke.owner, invoke.method);
			}
			foreach (Coroutine c in coroutines.ToList())
				if (coroutines.Contains(c) && c.resume_frame <= frame && c.resume_time <= time + 1e-6)
					step(c);
			foreach (var d in delayed_destroys.Where(d => d.at <= time + 1e-6).ToList())
			{
				delayed_destroys.Remove(d);
				destroy_queue.Add(d.obj);
			}
			foreach (Object obj in destroy_queue.ToList())
				destroy_now(obj);
			destroy_queue.Clear();
			foreach (AsyncOperation op in loads.ToList())
			{
				if (op.progress < 0.9f)
					op.progress = Math.Min(0.9f, op.progress + 0.3f);
				else if (op.allowSceneActivation)
				{
					loads.Remove(op);
					load(op.scene);
					op.progress = 1f;
					op.isDone = true;
				}
			}
		}

		internal static AsyncOperation load_async(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return null;
			}
			AsyncOperation op = new AsyncOperation { scene = name };
			loads.Add(op);
			return op;
		}

		static void load(string name)
		{
			clear_scene();
			level_load_time = time;
			active_scene = name;
			building = true;
			try { scenes[name](); }
			finally { building = false; }
			foreach (GameObject go in objects.ToList())
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
					refresh(b);
		}

		static void clear_scene()
		{
			foreach (GameObject go in objects.Where(o => !o.transform.root.gameObject.keep_on_load).ToList())
				destroy_now(go);
			destroy_queue.Clear();
			delayed_destroys.Clear();
		}

		static List<MonoBehaviour> behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		// The scripts destroy whole objects only: the object goes with its children and components.
		static void destroy_now(Object obj)
		{
			GameObject go = (GameObject)obj;
			if (go.destroyed)
				return;
			foreach (Transform child in go.transform.children.ToList())
				destroy_now(child.gameObject);
			go.active_self = false;
			refresh(go);
			go.transform.parent?.children.Remove(go.transform);
			objects.Remove(go);
			foreach (Component c in go.components)
				c.destroyed = true;
			go.destroyed = true;
			coroutines.RemoveAll(c => c.owner.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		internal static void refresh(GameObject go)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				refresh(b);
			foreach (Transform child in go.transform.children.ToList())
				refresh(child.gameObject);
		}

		// Brings a behaviour's lifecycle in line with its object's state: Awake the first time the
		// object is active, OnEnable on becoming active and enabled, OnDisable on ceasing to be.
		internal static void refresh(MonoBehaviour b)
		{
			if (building || b.destroyed)
				return;
			if (b.gameObject.activeInHierarchy && !b.awoken)
			{
				b.awoken = true;
				call(b, "Awake");
			}
			bool should_live = b.gameObject.activeInHierarchy && b.enabled;
			if (should_live && !b.live)
			{
				b.live = true;
				call(b, "OnEnable");
			}
			else if (!should_live && b.live)
			{
				b.live = false;
				call(b, "OnDisable");
			}
			if (!b.gameObject.activeInHierarchy)
				coroutines.RemoveAll(c => c.owner == (object)b);
		}

		internal static MethodInfo[] methods(Type type, string name)
		{
			if (!method_cache.TryGetValue((type, name), out MethodInfo[] found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1));
				method_cache[(type, name)] = found = list.ToArray();
			}
			return found;
		}

		static void call(MonoBehaviour b, string name)
		{
			foreach (MethodInfo m in methods(b.GetType(), name).Where(m => m.GetParameters().Length == 0))
				call(b, m, null);
		}

		// Calls a script's method; an exception is logged and the game goes on, as in Unity.
		internal static void call(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try
			{
				m.Invoke(b, args);
			}
			catch (Exception e)
			{
				Exception cause = e.InnerException ?? e;
				Debug.LogError(cause.GetType().Name + ": " + cause.Message + " (" + b.GetType().Name + "." + m.Name + " on " + b.gameObject.name + ")");
			}
		}

		internal static void step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message + " (coroutine of " + c.owner.GetType().Name + ")");
				more = false;
			}
			if (!more)
			{
				coroutines.Remove(c);
				return;
			}
			c.resume_frame = frame + 1;
			c.resume_time = c.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
		}
	}
}
