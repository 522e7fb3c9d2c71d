// Stands in for the Unity engine: Time, the game time and the frame's delta time.

namespace UnityEngine;

public static class Time {
	public static float time { get { return (float)Engine.time; } }
	public static float deltaTime { get; internal set; }
}
