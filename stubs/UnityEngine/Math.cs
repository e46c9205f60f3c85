// Stand-in for the Unity engine: vectors, rotations and math, done by System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine {
	public enum Space { World, Self }

	/// <summary>
	/// As a record struct, == is exact here, where Unity's Vector3 == allows a tiny difference.
	/// </summary>
	public record struct Vector3(float x, float y, float z) {
		public static Vector3 up => new(0, 1, 0);
		/// <summary>
		/// A zero vector gives NaN here, where Unity gives the zero vector.
		/// </summary>
		public Vector3 normalized => N.Vector3.Normalize(this);
		public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
		public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
		public static Vector3 operator *(Vector3 a, float d) => (N.Vector3)a * d;
		public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion {
		internal N.Quaternion q;
		internal Quaternion(N.Quaternion q) { this.q = q; }

		public static Quaternion identity => new(N.Quaternion.Identity);

		// Turns about Z, then X, then Y, in degrees.
		public static Quaternion Euler(float x, float y, float z) =>
			new(Turn(N.Vector3.UnitY, y) * Turn(N.Vector3.UnitX, x) * Turn(N.Vector3.UnitZ, z));
		static N.Quaternion Turn(N.Vector3 axis, float degrees) => N.Quaternion.CreateFromAxisAngle(axis, degrees * MathF.PI / 180);

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new(N.Quaternion.Lerp(a.q, b.q, Mathf.Clamp(t, 0, 1)));

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) {
			N.Vector3 z = N.Vector3.Normalize(forward), x = N.Vector3.Normalize(N.Vector3.Cross(upwards, z)), y = N.Vector3.Cross(z, x);
			return new(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}

		internal Vector3 Apply(Vector3 v) => N.Vector3.Transform(v, q);
		internal Vector3 Undo(Vector3 v) => N.Vector3.Transform(v, N.Quaternion.Conjugate(q));
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Random {
		static System.Random random = new();
		public static float Range(float min, float max) => min + (max - min) * random.Next(16777217) / 16777216f;
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public record struct Rect(float x, float y, float width, float height);
}
