// Stand-in for the Unity engine: a rotation; System.Numerics does the arithmetic.
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static readonly Quaternion identity = new Quaternion (Numerics.Quaternion.Identity);

		Quaternion (Numerics.Quaternion q)
		{
			x = q.X;
			y = q.Y;
			z = q.Z;
			w = q.W;
		}

		Numerics.Quaternion numerics
		{
			get { return new Numerics.Quaternion (x, y, z, w); }
		}

		/// <summary>
		/// Degrees, applied in Unity's order: z, then x, then y.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			float radians = (float) System.Math.PI / 180.0f;
			return new Quaternion (Numerics.Quaternion.CreateFromYawPitchRoll (y * radians, x * radians, z * radians));
		}

		/// <summary>
		/// The degrees that Euler takes to give this rotation, each from 0 to 360.
		/// </summary>
		public Vector3 eulerAngles
		{
			get
			{
				float pitch = (float) System.Math.Asin (System.Math.Clamp (2.0f * (w * x - y * z), -1.0f, 1.0f));
				float yaw = (float) System.Math.Atan2 (2.0f * (w * y + x * z), 1.0f - 2.0f * (x * x + y * y));
				float roll = (float) System.Math.Atan2 (2.0f * (w * z + x * y), 1.0f - 2.0f * (x * x + z * z));
				return new Vector3 (Degrees (pitch), Degrees (yaw), Degrees (roll));
			}
		}

		static float Degrees (float radians)
		{
			return (radians * 180.0f / (float) System.Math.PI + 360.0f) % 360.0f;
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			return new Quaternion (Numerics.Quaternion.Slerp (a.numerics, b.numerics, t));
		}

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t)
		{
			return new Quaternion (Numerics.Quaternion.Lerp (a.numerics, b.numerics, t));
		}
	}
}
