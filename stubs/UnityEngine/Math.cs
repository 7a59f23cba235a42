// Stand-in for the game engine (UnityEngine), which can't be had here: its vector, rotation and
// rectangle values and the few maths helpers that the game's scripts call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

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

		internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

		/// <summary>
		/// A zero vector gives NaN components here, whereas Unity's normalized returns the zero
		/// vector when the length is below a small epsilon.
		/// </summary>
		internal Vector3 normalized => this * (1f / (float) Math.Sqrt(Dot(this, this)));

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

		public static Vector3 Reflect(Vector3 inDirection, Vector3 inNormal) => inDirection - inNormal * (2f * Dot(inDirection, inNormal));
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		/// <summary>
		/// Degrees about each axis, applied Z first, then X, then Y; read back in 0..360.
		/// </summary>
		public Vector3 eulerAngles
		{
			get
			{
				float ex = (float) Math.Asin(Math.Clamp(2f * (w * x - y * z), -1f, 1f));
				float ey = (float) Math.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
				float ez = (float) Math.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
			set { this = Axis(new Vector3(0f, 1f, 0f), value.y) * Axis(new Vector3(1f, 0f, 0f), value.x) * Axis(new Vector3(0f, 0f, 1f), value.z); }
		}

		private static float Degrees(float radians) => (float) ((radians * 180.0 / Math.PI % 360.0 + 360.0) % 360.0);

		private static Quaternion Axis(Vector3 axis, float degrees)
		{
			float half = (float) (degrees * Math.PI / 360.0);
			Vector3 v = axis * (float) Math.Sin(half);
			return new Quaternion(v.x, v.y, v.z, (float) Math.Cos(half));
		}

		internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0f) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			float sign = dot < 0f ? -1f : 1f;
			double angle = Math.Acos(Math.Min(1f, dot * sign));
			if (angle < 1e-4)
			{
				return b;
			}
			float wa = (float) (Math.Sin((1f - t) * angle) / Math.Sin(angle));
			float wb = sign * (float) (Math.Sin(t * angle) / Math.Sin(angle));
			return new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
		}
	}

	/// <summary>
	/// Only a value here: nothing is drawn.
	/// </summary>
	public struct Matrix4x4
	{
		/// <summary>
		/// This stub ignores all three arguments and returns a default all-zero matrix, while Unity
		/// builds the translate-rotate-scale matrix.
		/// </summary>
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4();
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color red => new Color { r = 1f, a = 1f };

		public static Color green => new Color { g = 1f, a = 1f };
	}

	public static class Mathf
	{
		public static float Min(float a, float b) => Math.Min(a, b);
	}

	public static class Random
	{
		private static System.Random generator = new System.Random();

		/// <summary>
		/// An int from min up to max, max excluded.
		/// </summary>
		public static int Range(int min, int max) => generator.Next(min, max);
	}
}
