// Stand-in for Unity's math types (the engine is not rebuilt here): Vector2, Vector3, Quaternion,
// Color, Mathf and Ray, with the members the game's scripts call.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y);
		}
	}

	public struct Vector3
	{
		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		// Unclamped t is kept between 0 and 1, as Unity does.
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return a + (b - a) * t;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	// A rotation, kept as the Euler angles it was made from; x, y, z, w are computed from them.
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;
		/// <summary>
		/// Unlike Unity, where eulerAngles is worked out from x, y, z and w and falls between 0 and
		/// 360, here it holds the angles given to Euler, so Euler(new Vector3(370, 0,
		/// 0)).eulerAngles reads back 370.
		/// </summary>
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return Euler(Vector3.zero); } }

		public static Quaternion Euler(Vector3 euler)
		{
			double rad = Math.PI / 360.0;
			double cx = Math.Cos(euler.x * rad), sx = Math.Sin(euler.x * rad);
			double cy = Math.Cos(euler.y * rad), sy = Math.Sin(euler.y * rad);
			double cz = Math.Cos(euler.z * rad), sz = Math.Sin(euler.z * rad);
			Quaternion q;
			q.x = (float)(cy * sx * cz + sy * cx * sz);
			q.y = (float)(sy * cx * cz - cy * sx * sz);
			q.z = (float)(cy * cx * sz - sy * sx * cz);
			q.w = (float)(cy * cx * cz + sy * sx * sz);
			q.eulerAngles = euler;
			return q;
		}
	}

	public struct Color
	{
		public static readonly Color white = new Color(1f, 1f, 1f, 1f);
		public static readonly Color black = new Color(0f, 0f, 0f, 1f);
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		/// <summary>
		/// Components are compared exactly here, while Unity's Color equality allows a tiny
		/// tolerance.
		/// </summary>
		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}
}
