// Stand-in for Unity's math types (Vector2, Vector3, Quaternion about z, Mathf) and its Random.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero => new Vector2(0, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y);
		public Vector2 normalized => magnitude > 1E-05f ? this / magnitude : zero;

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString() => $"({x:0.00}, {y:0.00})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => (float)Math.Sqrt(sqrMagnitude);
		public Vector3 normalized => magnitude > 1E-05f ? this / magnitude : zero;
		public void Normalize() => this = normalized;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		// Unity's tolerance: vectors closer than about 1e-5 are equal.
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 9.99999944E-11f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object other) => other is Vector3 v && this == v;
		public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2;

		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		internal static Vector3 Inverse(Vector3 v) => new Vector3(1 / v.x, 1 / v.y, 1 / v.z);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

		// Lands exactly on target once it is within one step.
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 delta = target - current;
			float distance = delta.magnitude;
			return distance <= maxDistanceDelta || distance == 0 ? target : current + delta / distance * maxDistanceDelta;
		}
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	// Only rotations about z, the one axis a 2D game turns on.
	public struct Quaternion
	{
		float angle;

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { angle = z };
		public static Quaternion Inverse(Quaternion q) => new Quaternion { angle = -q.angle };
		public Vector3 eulerAngles => new Vector3(0, 0, (angle % 360 + 360) % 360);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { angle = a.angle + b.angle };
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			double r = q.angle * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
			return new Vector3((float)(v.x * cos - v.y * sin), (float)(v.x * sin + v.y * cos), v.z);
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
		public static float Min(float a, float b) => Math.Min(a, b);
		public static int Min(int a, int b) => Math.Min(a, b);
		public static int Max(int a, int b) => Math.Max(a, b);
		public static float Clamp01(float f) => Math.Clamp(f, 0, 1);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
	}

	public static class Random
	{
		static System.Random random = new System.Random(1);
		public static void InitState(int seed) => random = new System.Random(seed);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
	}
}
