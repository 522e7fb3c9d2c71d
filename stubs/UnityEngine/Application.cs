// Stands in for the Unity engine: Application (level loading, quitting, opening URLs: reported to the driver).

namespace UnityEngine;

public static class Application {
	public static void LoadLevel(string name) {
		Engine.pendingLevel = name;
		if (Engine.LevelLoadRequested != null) Engine.LevelLoadRequested(name);
	}

	public static void Quit() {
		if (Engine.Quit != null) Engine.Quit();
	}

	public static void OpenURL(string url) {
		if (Engine.UrlOpened != null) Engine.UrlOpened(url);
	}
}
