// Stand-in for Unity's maths (Vector2, Vector3, Quaternion, Mathf, Random, Color, LayerMask):
// the members that the game's scripts and the example call, computed as Unity computes them.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f; }
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && this == v;
		public override int GetHashCode() => HashCode.Combine(x, y, z);

		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float max_distance_delta)
		{
			Vector3 d = target - current;
			float dist = d.magnitude;
			if (dist <= max_distance_delta || dist == 0f)
				return target;
			return current + d / dist * max_distance_delta;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		static Quaternion axis(float angle, float ax, float ay, float az)
		{
			double half = angle * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		// Unity turns about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => axis(y, 0, 1, 0) * axis(x, 1, 0, 0) * axis(z, 0, 0, 1);
		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

		public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);

		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized;
			if (f == Vector3.zero)
				return identity;
			Vector3 r = Vector3.Cross(up, f).normalized;
			if (r == Vector3.zero)
				r = Vector3.Cross(new Vector3(0, 0, -1), f).normalized;
			Vector3 u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0)
			{
				float s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z)
			{
				float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z)
			{
				float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float cos = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (cos < 0)
			{
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				cos = -cos;
			}
			float wa = 1 - t, wb = t;
			if (cos < 0.9995f)
			{
				double angle = Math.Acos(cos), sin = Math.Sin(angle);
				wa = (float)(Math.Sin((1 - t) * angle) / sin);
				wb = (float)(Math.Sin(t * angle) / sin);
			}
			Quaternion q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}
	}

	public static class Mathf
	{
		public static float Clamp01(float v) => v < 0 ? 0 : v > 1 ? 1 : v;
		public static float Abs(float v) => Math.Abs(v);
		/// <summary>
		/// An empty argument list throws IndexOutOfRangeException here, because values[0] is read
		/// first, unlike Unity, which returns 0 for no values.
		/// </summary>
		public static float Min(params float[] values) { float m = values[0]; foreach (float v in values) m = Math.Min(m, v); return m; }
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float Floor(float v) => (float)Math.Floor(v);
		public static int FloorToInt(float v) => (int)Math.Floor(v);
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();
		// The upper bound is excluded, as in Unity's integer Range.
		public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}
}
