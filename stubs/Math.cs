// Stand-in for Unity 4's vectors, rotations, random numbers and time (UnityEngine is not here),
// with only the members that the scripts call. A frame lasts 0.02 s times timeScale.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0, 0);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		// Unity's order: about z, then x, then y.
		internal static Quaternion Euler(Vector3 degrees)
		{
			double hx = degrees.x * Math.PI / 360, hy = degrees.y * Math.PI / 360, hz = degrees.z * Math.PI / 360;
			double cx = Math.Cos(hx), sx = Math.Sin(hx), cy = Math.Cos(hy), sy = Math.Sin(hy), cz = Math.Cos(hz), sz = Math.Sin(hz);
			return new Quaternion
			{
				x = (float)(cy * sx * cz + sy * cx * sz),
				y = (float)(sy * cx * cz - cy * sx * sz),
				z = (float)(cy * cx * sz - sy * sx * cz),
				w = (float)(cy * cx * cz + sy * sx * sz),
			};
		}

		internal Vector3 eulerAngles => new Vector3(
			Degrees(Math.Asin(Math.Clamp(2.0 * (w * x - y * z), -1, 1))),
			Degrees(Math.Atan2(2.0 * (w * y + x * z), 1 - 2.0 * (x * x + y * y))),
			Degrees(Math.Atan2(2.0 * (w * z + x * y), 1 - 2.0 * (x * x + z * z))));

		internal static float Degrees(double radians) => (float)(radians * 180 / Math.PI);
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		// The maximum is excluded.
		public static int Range(int min, int max) => source.Next(min, max);
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1;
		public static float deltaTime => 0.02f * timeScale;
	}

	// Counts scaled time: with timeScale 0 it never ends.
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
