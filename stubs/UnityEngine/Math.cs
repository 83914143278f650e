// Stands in for the Unity engine (not rebuilt here): vectors, rotations, layer masks and the few maths
// calls the game's scripts make.
using System;

namespace UnityEngine {

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator * (Vector2 v, float d)
		{
			return new Vector2 (v.x * d, v.y * d);
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0f);
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}

		public override string ToString ()
		{
			return "(" + x.ToString ("0.00") + ", " + y.ToString ("0.00") + ")";
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString ()
		{
			return "(" + x.ToString ("0.00") + ", " + y.ToString ("0.00") + ", " + z.ToString ("0.00") + ")";
		}
	}

	/// <summary>
	/// Keeps the Euler angles it was made from.
	/// </summary>
	public struct Quaternion {

		public Vector3 eulerAngles;

		public static Quaternion Euler (Vector3 euler)
		{
			return new Quaternion { eulerAngles = euler };
		}
	}

	public struct LayerMask {

		public int value;

		public static implicit operator LayerMask (int value)
		{
			return new LayerMask { value = value };
		}
	}

	public static class Mathf {

		public static float Abs (float f)
		{
			return Math.Abs (f);
		}

		public static float Sign (float f)
		{
			return f >= 0f ? 1f : -1f;
		}
	}
}
