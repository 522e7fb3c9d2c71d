// Stands in for the Unity engine: Random, a seeded random number generator (the same sequence every run).
using System;

namespace UnityEngine;

public static class Random {
	static System.Random generator = new System.Random(0);

	internal static void Reset() { generator = new System.Random(0); }

	public static float value { get { return (float)generator.NextDouble(); } }

	public static float Range(float min, float max) { return min + (max - min) * value; }

	public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

	public static Quaternion rotation {
		get {
			double u1 = generator.NextDouble(), u2 = generator.NextDouble() * 2 * Math.PI, u3 = generator.NextDouble() * 2 * Math.PI;
			double a = Math.Sqrt(1 - u1), b = Math.Sqrt(u1);
			return new Quaternion((float)(a * Math.Sin(u2)), (float)(a * Math.Cos(u2)), (float)(b * Math.Sin(u3)), (float)(b * Math.Cos(u3)));
		}
	}
}
