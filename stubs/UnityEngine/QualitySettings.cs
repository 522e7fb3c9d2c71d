// Stands in for the Unity engine: QualitySettings, the quality level.
using System;

namespace UnityEngine;

public static class QualitySettings {
	const int Levels = 5, DefaultLevel = 3;
	static int level = DefaultLevel;

	internal static void Reset() { level = DefaultLevel; }

	public static int GetQualityLevel() { return level; }

	public static void SetQualityLevel(int index) {
		level = Math.Clamp(index, 0, Levels - 1);
		if (Engine.QualityChanged != null) Engine.QualityChanged(level);
	}
}
