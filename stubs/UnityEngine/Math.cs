// A plain stand-in for the Unity engine: its vectors, rotations, colours and Mathf, as the game's
// scripts use them.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public float magnitude { get { return Mathf.Sqrt (x * x + y * y + z * z); } }

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString () {
			return $"({x:F2}, {y:F2}, {z:F2})";
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	// Keeps the Euler angles that it was made from, and turns a vector around z, then x, then y.
	public struct Quaternion {
		Vector3 euler;

		public static Quaternion Euler (float x, float y, float z) {
			return Euler (new Vector3 (x, y, z));
		}

		public static Quaternion Euler (Vector3 euler) {
			return new Quaternion { euler = euler };
		}

		/// <summary>
		/// Here eulerAngles wraps each stored angle into 0 to 360 on its own, so it gives back the
		/// angles the rotation was made from. Unity works eulerAngles out from the rotation itself,
		/// and that can give another set of angles for the same rotation.
		/// </summary>
		public Vector3 eulerAngles { get { return new Vector3 (Wrap (euler.x), Wrap (euler.y), Wrap (euler.z)); } }

		static float Wrap (float angle) {
			angle %= 360;
			return angle < 0 ? angle + 360 : angle;
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			float r = MathF.PI / 180;
			float sx = MathF.Sin (q.euler.x * r), cx = MathF.Cos (q.euler.x * r);
			float sy = MathF.Sin (q.euler.y * r), cy = MathF.Cos (q.euler.y * r);
			float sz = MathF.Sin (q.euler.z * r), cz = MathF.Cos (q.euler.z * r);
			v = new Vector3 (v.x * cz - v.y * sz, v.x * sz + v.y * cz, v.z);
			v = new Vector3 (v.x, v.y * cx - v.z * sx, v.y * sx + v.z * cx);
			return new Vector3 (v.x * cy + v.z * sy, v.y, v.z * cy - v.x * sy);
		}
	}

	public struct Color {
		public float r, g, b, a;
	}

	public static class Mathf {
		public static float Pow (float f, float p) {
			return MathF.Pow (f, p);
		}

		public static float Sqrt (float f) {
			return MathF.Sqrt (f);
		}
	}
}
