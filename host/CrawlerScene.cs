// Builds the StoryCrawler scene: the story text crawling away from the camera (Crawler_Behavior), a fade plane, InputManager.
using UnityEngine;

public static class CrawlerScene {

	public static void Build() {
		Art.Obj("InputManager").AddComponent<InputManager>();
		GameObject camera = Art.Camera();

		GameObject crawl = Art.Visual("Crawl");
		Crawler_Behavior behavior = crawl.AddComponent<Crawler_Behavior>();
		behavior.sceneMusic = new AudioClip[] { Art.Clip("CrawlerTheme", 90f) };
		behavior.fadePlane = FadePlane.Build(camera);
	}
}
