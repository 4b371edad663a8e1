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
