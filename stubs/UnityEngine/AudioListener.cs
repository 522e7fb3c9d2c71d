// Stands in for the Unity engine: AudioListener, the global volume.

namespace UnityEngine;

public static class AudioListener {
	public static float volume { get; set; } = 1f;
}
