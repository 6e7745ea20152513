// Stands in for the Unity engine: vectors, rotations, colours and Mathf, counted as the engine counts them.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public float magnitude { get { return MathF.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			return d.magnitude <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / d.magnitude);
		}
	}

	// Left-handed, y up, z forward; Euler angles turn about z, then x, then y.
	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }
		internal Quaternion inverse { get { return new Quaternion (-x, -y, -z, w); } }

		public Vector3 eulerAngles {
			get {
				float ax = MathF.Asin (Math.Clamp (2 * (w * x - y * z), -1, 1));
				float ay = MathF.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float az = MathF.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3 (Degrees (ax), Degrees (ay), Degrees (az));
			}
		}

		static float Degrees (float radians) { return (radians * 180 / MathF.PI + 360) % 360; }

		static Quaternion Axis (float ax, float ay, float az, float degrees) {
			float s = MathF.Sin (degrees * MathF.PI / 360);
			return new Quaternion (ax * s, ay * s, az * s, MathF.Cos (degrees * MathF.PI / 360));
		}

		public static Quaternion Euler (float x, float y, float z) { return Axis (0, 1, 0, y) * Axis (1, 0, 0, x) * Axis (0, 0, 1, z); }

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * q.inverse;
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color operator + (Color p, Color q) { return new Color (p.r + q.r, p.g + q.g, p.b + q.b, p.a + q.a); }
		public static Color operator - (Color p, Color q) { return new Color (p.r - q.r, p.g - q.g, p.b - q.b, p.a - q.a); }
	}

	/// <summary>
	/// At a difference of exactly 180 degrees, LerpAngle in this stub turns the negative way: from
	/// 0 to 180 at t = 1 it gives -180. Unity's Mathf.LerpAngle turns the positive way and gives
	/// 180.
	/// </summary>
	public static class Mathf {
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp (t, 0, 1); }

		// Takes the shorter way round the circle.
		public static float LerpAngle (float a, float b, float t) { return a + (((b - a) % 360 + 540) % 360 - 180) * Math.Clamp (t, 0, 1); }
	}
}
