// Stand-in for Unity's plain components and assets (UI Text, Image, Button; Camera, Rigidbody,
// CapsuleCollider, Animator, Animation, AnimationCurve, AudioSource, AudioClip, Sprite, Renderer,
// Texture). The renderer, the audio device and physics are not rebuilt: PlayOneShot and CrossFade
// print what would be heard or seen, Gizmos draw nothing, and Physics.CheckCapsule only measures
// the distance to the capsule colliders of the scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class CapsuleCollider : Component
	{
		public float radius = 0.5f;
		public Vector3 center;
	}

	public static class Physics
	{
		/// <summary>
		/// Unlike Unity, which tests the full capsule against every collider type, this stub checks
		/// only CapsuleColliders. It treats each one as a sphere of its radius at position plus
		/// center and measures to the nearest point of the start–end segment.
		/// </summary>
		public static bool CheckCapsule(Vector3 start, Vector3 end, float radius, int layer_mask)
		{
			foreach (GameObject go in EngineHost.objects.Where(o => o.activeInHierarchy && (layer_mask & (1 << o.layer)) != 0))
			{
				CapsuleCollider capsule = go.GetComponent<CapsuleCollider>();
				if (capsule == null)
					continue;
				Vector3 point = go.transform.position + capsule.center, segment = end - start;
				float length = segment.x * segment.x + segment.y * segment.y + segment.z * segment.z;
				Vector3 along = point - start;
				float t = length == 0 ? 0 : Mathf.Clamp01((along.x * segment.x + along.y * segment.y + along.z * segment.z) / length);
				if (Vector3.Distance(point, start + segment * t) <= radius + capsule.radius)
					return true;
			}
			return false;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public float length;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public void AddClip(AnimationClip clip, string new_name) => states[new_name] = new AnimationState { length = clip.length };
		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;
		public void CrossFade(string name) => Console.WriteLine("animate " + name + " on " + gameObject.name);
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve
	{
		readonly Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) => this.keys = keys;

		// Straight lines between the keys; the end values hold outside them.
		public float Evaluate(float time)
		{
			// Unity interpolates between keys using their tangents, so ease() is an S-curve there;
			// in this stub it is a straight line.
			if (keys.Length == 0)
				return 0;
			if (time <= keys[0].time)
				return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time)
					return Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
			return keys[keys.Length - 1].value;
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public bool mute;

		public void PlayOneShot(AudioClip clip, float volume_scale = 1f)
		{
			if (!mute)
				Console.WriteLine("play " + clip?.name + " on " + gameObject.name);
		}
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component { }

	public class Texture : Object { }

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { }
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	public class HideInInspectorAttribute : Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Button : Behaviour { }
}
