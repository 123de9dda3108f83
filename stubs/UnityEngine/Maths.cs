// A plain stand-in for the Unity engine: vectors, rotations and colours.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3 (float x, float y, float z)
		{
				this.x = x;
				this.y = y;
				this.z = z;
		}

		public static Vector3 up {
				get { return new Vector3 (0, 1, 0); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
				return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
				return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
				return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		/// <summary>
		/// The point a fraction t (clamped to 0..1) of the way from a to b.
		/// </summary>
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
				return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}

		internal static float Dot (Vector3 a, Vector3 b)
		{
				return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		internal static Vector3 Cross (Vector3 a, Vector3 b)
		{
				return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		internal Vector3 normalized {
				// A zero vector gives NaN components in this stub, because 1/0 is infinity and 0
				// times infinity is NaN; Unity instead returns the zero vector for a vector too
				// short to normalize.
				get { return this * (1f / MathF.Sqrt (Dot (this, this))); }
		}

		public override string ToString ()
		{
				return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		internal float x;

		internal float y;

		internal float z;

		internal float w;

		private Quaternion (float x, float y, float z, float w)
		{
				this.x = x;
				this.y = y;
				this.z = z;
				this.w = w;
		}

		internal static readonly Quaternion identity = new Quaternion (0, 0, 0, 1);

		/// <summary>
		/// A turn of angle degrees about the axis, which need not be of unit length.
		/// </summary>
		internal static Quaternion AngleAxis (float angle, Vector3 axis)
		{
				float half = angle * MathF.PI / 360f;
				Vector3 v = axis.normalized * MathF.Sin (half);
				return new Quaternion (v.x, v.y, v.z, MathF.Cos (half));
		}

		/// <summary>
		/// Turns z degrees about z, then x about x, then y about y, as Unity orders them.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z)
		{
				return AngleAxis (y, Vector3.up) * AngleAxis (x, new Vector3 (1, 0, 0)) * AngleAxis (z, new Vector3 (0, 0, 1));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
				return new Quaternion (
						a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
						a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
						a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
						a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
				Vector3 u = new Vector3 (q.x, q.y, q.z);
				Vector3 t = Vector3.Cross (u, v) * 2f;
				return v + t * q.w + Vector3.Cross (u, t);
		}

		public override string ToString ()
		{
				return string.Format (CultureInfo.InvariantCulture, "({0:F3}, {1:F3}, {2:F3}, {3:F3})", x, y, z, w);
		}
	}

	public struct Color
	{
		internal float r;

		internal float g;

		internal float b;

		internal float a;

		public Color (float r, float g, float b, float a)
		{
				this.r = r;
				this.g = g;
				this.b = b;
				this.a = a;
		}

		public static Color white {
				get { return new Color (1, 1, 1, 1); }
		}

		public static Color yellow {
				get { return new Color (1, 0.92f, 0.016f, 1); }
		}

		public static Color gray {
				get { return new Color (0.5f, 0.5f, 0.5f, 1); }
		}

		public override string ToString ()
		{
				return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
	}
}
