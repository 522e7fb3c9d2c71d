// Stands in for the Unity engine: Screen, the window's size and full-screen mode.

namespace UnityEngine;

/// <summary>
/// resolutions gives a fixed five sizes here, unlike Unity, which lists the display's supported
/// modes.
/// </summary>
public static class Screen {
	public static int width { get; private set; }
	public static int height { get; private set; }
	public static bool fullScreen { get; private set; }

	internal static void Reset() { width = 1280; height = 720; fullScreen = false; }

	static Resolution Make(int w, int h) { return new Resolution { width = w, height = h }; }

	public static Resolution[] resolutions {
		get { return new[] { Make(800, 600), Make(1024, 768), Make(1280, 720), Make(1366, 768), Make(1920, 1080) }; }
	}

	public static Resolution currentResolution { get { return Make(width, height); } }

	public static void SetResolution(int w, int h, bool full) {
		width = w; height = h; fullScreen = full;
		if (Engine.ResolutionChanged != null) Engine.ResolutionChanged(w, h, full);
	}
}
