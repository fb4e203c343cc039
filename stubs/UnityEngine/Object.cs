// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, RectTransform): the members that the game's scripts and the example call. The
// lifecycle, coroutines and scene loading that these hand on to live in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool destroyed;
		string object_name;
		public virtual string name { get => object_name; set => object_name = value; }

		static bool alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static implicit operator bool(Object o) => alive(o);
		public static bool operator ==(Object a, Object b) => alive(a) || alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && !alive(this);
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

		public static void Destroy(Object obj) => EngineHost.destroy_queue.Add(obj);
		public static void Destroy(Object obj, float t) => EngineHost.delayed_destroys.Add((EngineHost.time + t, obj));

		/// <summary>
		/// Only a GameObject is accepted here, so passing a Component fails the cast with
		/// InvalidCastException, unlike Unity, which keeps the component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			((GameObject)obj).transform.root.gameObject.keep_on_load = true;
		}

		/// <summary>
		/// A Component original fails the cast here, unlike Unity, which clones the component's
		/// GameObject and returns the cloned component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = (GameObject)original;
			bool was_building = EngineHost.building;
			EngineHost.building = true;
			GameObject copy = go.copy(null);
			EngineHost.building = was_building;
			copy.name = go.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			EngineHost.refresh(copy);
			return copy;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in EngineHost.objects.Where(o => o.activeInHierarchy))
			{
				if (type.IsInstanceOfType(go))
					found.Add(go);
				found.AddRange(go.components.Where(type.IsInstanceOfType));
			}
			Array typed = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				typed.SetValue(found[i], i);
			return (Object[])typed;
		}

		public static Object[] FindSceneObjectsOfType(Type type) => FindObjectsOfType(type);
		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
	}

	public sealed class GameObject : Object
	{
		internal bool active_self = true, keep_on_load;
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			attach(transform);
			EngineHost.objects.Add(this);
			foreach (Type type in types.Where(t => !typeof(Transform).IsAssignableFrom(t)))
				AddComponent(type);
		}

		void attach(Component c)
		{
			c.game_object = this;
			components.Add(c);
		}

		public bool activeSelf => active_self;
		public bool activeInHierarchy => active_self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active_self = value;
			EngineHost.refresh(this);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			attach(c);
			if (c is MonoBehaviour b)
				EngineHost.refresh(b);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		/// <summary>
		/// The object's own components are searched even when it is inactive, unlike Unity, whose
		/// default search returns components only from active GameObjects.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			if (found != null)
				return found;
			foreach (Transform child in transform.children.Where(c => c.gameObject.activeSelf))
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return default;
		}

		public void SendMessage(string method_name, SendMessageOptions options) => SendMessage(method_name, null, options);

		public void SendMessage(string method_name, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!receive(method_name, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method_name + " has no receiver! (" + name + ")");
		}

		public void SendMessageUpwards(string method_name, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool taken = false;
			for (Transform t = transform; t != null; t = t.parent)
				taken |= t.gameObject.receive(method_name, value);
			if (!taken && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method_name + " has no receiver! (" + name + ")");
		}

		bool receive(string method_name, object value)
		{
			if (!activeInHierarchy)
				return false;
			bool taken = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				foreach (MethodInfo m in EngineHost.methods(b.GetType(), method_name))
				{
					taken = true;
					EngineHost.call(b, m, m.GetParameters().Length == 0 ? null : new[] { value });
				}
			}
			return taken;
		}

		/// <summary>
		/// An undefined tag gives an empty array here, unlike Unity, which throws a UnityException
		/// for a tag that is not defined in the project.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => EngineHost.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		/// <summary>
		/// Every instance field is copied as is, private and non-serialized ones too, so a
		/// reference to an object inside the copied hierarchy still points at the original; Unity
		/// copies only serialized fields and remaps such references to the clones.
		/// </summary>
		internal GameObject copy(Transform parent)
		{
			GameObject go = new GameObject(name) { tag = tag, layer = layer, active_self = active_self };
			go.transform.SetParent(parent, false);
			go.transform.localPosition = transform.localPosition;
			go.transform.localRotation = transform.localRotation;
			go.transform.localScale = transform.localScale;
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				Component clone = go.AddComponent(c.GetType());
				for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(clone, f.GetValue(c));
				if (c is Behaviour b)
					((Behaviour)clone).behaviour_enabled = b.enabled;
			}
			foreach (Transform child in transform.children)
				child.gameObject.copy(go.transform);
			return go;
		}
	}

	public class Component : Object
	{
		internal GameObject game_object;
		public GameObject gameObject => game_object;
		public Transform transform => game_object.transform;
		public override string name { get => game_object.name; set => game_object.name = value; }
		public T GetComponent<T>() => game_object.GetComponent<T>();
		public T GetComponentInChildren<T>() => game_object.GetComponentInChildren<T>();
	}

	public class Behaviour : Component
	{
		internal bool behaviour_enabled = true;
		public bool enabled
		{
			get => behaviour_enabled;
			set
			{
				behaviour_enabled = value;
				if (this is MonoBehaviour b)
					EngineHost.refresh(b);
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int resume_frame;
		internal double resume_time;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			EngineHost.coroutines.Add(c);
			EngineHost.step(c);
			return c;
		}

		public Coroutine StartCoroutine(string method_name) => StartCoroutine((IEnumerator)EngineHost.methods(GetType(), method_name).First().Invoke(this, null));

		public void Invoke(string method_name, float time) => EngineHost.invokes.Add((EngineHost.time + time, this, method_name));

		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		Transform parent_transform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		Vector3 lossy_scale => parent_transform == null ? localScale : Vector3.Scale(parent_transform.lossy_scale, localScale);

		public Vector3 position
		{
			get => parent_transform == null ? localPosition : parent_transform.position + parent_transform.rotation * Vector3.Scale(parent_transform.lossy_scale, localPosition);
			set
			{
				if (parent_transform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 scale = parent_transform.lossy_scale;
				Vector3 local = Quaternion.Inverse(parent_transform.rotation) * (value - parent_transform.position);
				localPosition = new Vector3(scale.x == 0 ? 0 : local.x / scale.x, scale.y == 0 ? 0 : local.y / scale.y, scale.z == 0 ? 0 : local.z / scale.z);
			}
		}

		public Quaternion rotation
		{
			get => parent_transform == null ? localRotation : parent_transform.rotation * localRotation;
			set => localRotation = parent_transform == null ? value : Quaternion.Inverse(parent_transform.rotation) * value;
		}

		public Transform parent
		{
			get => parent_transform;
			set => SetParent(value, true);
		}

		public void SetParent(Transform new_parent, bool world_position_stays)
		{
			Vector3 world_position = position;
			Quaternion world_rotation = rotation;
			parent_transform?.children.Remove(this);
			parent_transform = new_parent;
			new_parent?.children.Add(this);
			if (world_position_stays)
			{
				position = world_position;
				rotation = world_rotation;
			}
		}

		public Transform root => parent_transform == null ? this : parent_transform.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Only a direct child whose name equals the whole string matches, unlike Unity, where a
		/// path such as a/b walks down the hierarchy.
		/// </summary>
		public Transform Find(string child_name) => children.FirstOrDefault(c => c.name == child_name);

		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
		public void Translate(Vector3 translation) => position = position + rotation * translation;
		public void LookAt(Transform target) => LookAt(target.position);

		public void LookAt(Vector3 world_position)
		{
			if (world_position != position)
				rotation = Quaternion.LookRotation(world_position - position);
		}

		public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}
}
