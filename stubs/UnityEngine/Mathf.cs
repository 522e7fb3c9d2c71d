// Stands in for the Unity engine: Mathf, float maths.
using System;

namespace UnityEngine;

public static class Mathf {
	public const float PI = 3.14159274f;
	public const float Deg2Rad = 0.0174532924f;
	public static readonly float Epsilon = float.Epsilon;

	public static float Sin(float f) { return (float)Math.Sin(f); }
	public static float Cos(float f) { return (float)Math.Cos(f); }
	public static float Abs(float f) { return Math.Abs(f); }
	public static float Min(float a, float b) { return a < b ? a : b; }
	public static int Min(int a, int b) { return a < b ? a : b; }
	public static int Max(int a, int b) { return a > b ? a : b; }
	public static float Round(float f) { return (float)Math.Round(f); }
	public static int RoundToInt(float f) { return (int)Math.Round(f); }
	public static float Clamp01(float v) { return v < 0f ? 0f : v > 1f ? 1f : v; }

	public static float MoveTowards(float current, float target, float maxDelta) {
		return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
	}
}
