// Stand-in for the Unity engine: vectors, rotations, colours and random numbers; System.Numerics does
// the math.
using System.Globalization;
using N = System.Numerics;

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

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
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

		public static Vector3 up
		{
			get { return new Vector3(0, 1, 0); }
		}

		public static Vector3 forward
		{
			get { return new Vector3(0, 0, 1); }
		}

		public static implicit operator N.Vector3(Vector3 v)
		{
			return new N.Vector3(v.x, v.y, v.z);
		}

		public static implicit operator Vector3(N.Vector3 v)
		{
			return new Vector3(v.X, v.Y, v.Z);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return (N.Vector3)a + (N.Vector3)b;
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return (N.Vector3)a - (N.Vector3)b;
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return (N.Vector3)a * d;
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return N.Vector3.Distance(a, b);
		}

		/// <summary>
		/// Turns a toward b as directions and blends their lengths; a zero vector is blended
		/// straight, as Unity does.
		/// </summary>
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp(t, 0f, 1f);
			float la = ((N.Vector3)a).Length(), lb = ((N.Vector3)b).Length();
			float angle = la < 1e-6f || lb < 1e-6f ? 0f : (float)System.Math.Acos(Mathf.Clamp(N.Vector3.Dot(a, b) / (la * lb), -1f, 1f));
			if(angle < 1e-4f || angle > System.Math.PI - 1e-4f)
			{
				return N.Vector3.Lerp(a, b, t);
			}
			N.Vector3 dir = ((N.Vector3)a / la * (float)System.Math.Sin((1 - t) * angle) + (N.Vector3)b / lb * (float)System.Math.Sin(t * angle)) / (float)System.Math.Sin(angle);
			return dir * (la + (lb - la) * t);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity
		{
			get { return N.Quaternion.Identity; }
		}

		public static implicit operator N.Quaternion(Quaternion q)
		{
			return new N.Quaternion(q.x, q.y, q.z, q.w);
		}

		public static implicit operator Quaternion(N.Quaternion q)
		{
			return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };
		}

		/// <summary>
		/// Turns z degrees about z, then x about x, then y about y, as Unity does.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad);
		}

		public Vector3 eulerAngles
		{
			get
			{
				float ex = (float)System.Math.Asin(Mathf.Clamp(-2 * (y * z - w * x), -1f, 1f));
				float ey = (float)System.Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float ez = (float)System.Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		private static float Degrees(float radians)
		{
			return ((radians * Mathf.Rad2Deg) % 360 + 360) % 360;
		}

		public static Quaternion Inverse(Quaternion q)
		{
			return N.Quaternion.Inverse(q);
		}

		internal static Quaternion FromAxisAngle(Vector3 axis, float radians)
		{
			return N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), radians);
		}

		/// <summary>
		/// Faces forward with up as near to worldUp as it can; a zero or parallel up falls back to
		/// the y axis, and a zero forward keeps the given rotation.
		/// </summary>
		internal static Quaternion LookRotation(Vector3 forward, Vector3 worldUp, Quaternion keep)
		{
			N.Vector3 f = forward;
			if(f.Length() < 1e-6f)
			{
				return keep;
			}
			f = N.Vector3.Normalize(f);
			N.Vector3 right = N.Vector3.Cross(worldUp, f);
			if(right.Length() < 1e-6f)
			{
				right = N.Vector3.Cross(N.Vector3.UnitY, f);
			}
			if(right.Length() < 1e-6f)
			{
				right = N.Vector3.UnitX;
			}
			right = N.Vector3.Normalize(right);
			N.Vector3 u = N.Vector3.Cross(f, right);
			N.Matrix4x4 m = new N.Matrix4x4(right.X, right.Y, right.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
			return N.Quaternion.CreateFromRotationMatrix(m);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return (N.Quaternion)a * (N.Quaternion)b;
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			return N.Vector3.Transform(v, (N.Quaternion)q);
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = (float)(180 / System.Math.PI);
		public const float Deg2Rad = (float)(System.Math.PI / 180);

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp(t, 0f, 1f);
		}

		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Atan(float f)
		{
			return (float)System.Math.Atan(f);
		}

		public static float DeltaAngle(float current, float target)
		{
			// For a difference of exactly 180 this gives -180 where Unity gives 180: DeltaAngle(0,
			// 180) is (180 + 540) % 360 - 180.
			return ((target - current) % 360 + 540) % 360 - 180;
		}

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			return System.Math.Abs(target - current) <= maxDelta ? target : current + System.Math.Sign(target - current) * maxDelta;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white
		{
			get { return new Color(1, 1, 1, 1); }
		}

		public static Color black
		{
			get { return new Color(0, 0, 0, 1); }
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a);
		}
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		/// <summary>
		/// The upper bound is left out.
		/// </summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			// NextDouble stays below 1, so max is never returned, while Unity's float Range
			// includes max.
			return min + (float)random.NextDouble() * (max - min);
		}
	}
}
