/*
 * Plays the story crawl, a cutscene and the end screen through Play.Run and checks when and what
 * they load. FadeAtLoad then keeps stepping the last run's scene to measure the fade when a load
 * is asked for.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The story crawl, the cutscenes and the end screen, played through the host.
public class StoryTests {

	[Fact]
	public void CrawlLoadsSceneOneByDistanceFasterWithOkAndAtOnceWithPause() {
		// Stepping at 0.1 s, the untouched crawl loads Scene1 at 62 s; holding Space brings it to
		// 14.03, and Return loads it two seconds after the press.
		Assert.True(Play.Has(Play.Run("StoryCrawler", "--seconds", "63", "--step", "0.1"), "62.00 LoadLevel Scene1"));
		Assert.True(Play.Has(Play.Run("StoryCrawler", "--seconds", "15", "hold:Space@0-15"), "14.03 LoadLevel Scene1"));
		Assert.Contains("3.03 LoadLevel Scene1", Play.Run("StoryCrawler", "--seconds", "4", "press:Return@1"));
		Play.Run("StoryCrawler", "--seconds", "3", "hold:Return@1-3");
		// The fade must fully cover the screen, alpha 1 to two decimals, when the load is asked
		// for.
		Assert.Equal(1f, FadeAtLoad(), 2);
	}

	[Fact]
	public void CutsceneTypesItsDialogueAndLoadsTheNextSceneOrSkipsToItsLevel() {
		string[] lines = Play.Run("Scene1", "--seconds", "61");
		Assert.True(Play.Has(lines, "text TextLeft: Chief Sciencing Officer / Dr Zutroy Tibor"));
		Assert.True(Play.Has(lines, "17.00 text TextRight: \"This is welcome news, / doctor."));
		Assert.True(Play.Has(lines, "60.00 LoadLevel Scene2"));
		Assert.True(Play.Has(lines, "scene Scene2 loaded"));
		// Space in the cutscene skips to its level two seconds later.
		Assert.Contains("5.03 LoadLevel City", Play.Run("Scene1", "--seconds", "5.5", "press:Space@3"));
		Play.Run("Scene1", "--seconds", "3", "hold:Mouse0@1-3");
		Assert.Equal(1f, FadeAtLoad(), 2);
	}

	[Fact]
	public void EndScreenReturnsToTheTitleScreenOnAKeyAfterAWhile() {
		string[] lines = Play.Run("EndScreen", "--seconds", "5", "press:Space@1", "press:Space@4");
		Assert.Contains("4.03 LoadLevel TitleScreen", lines);
		// A key at 1 s is ignored; the screen only returns to the title after a while.
		Assert.DoesNotContain("1.03 LoadLevel TitleScreen", lines);
	}

	// Steps on to the level load and gives how far the fade plane covers the screen when the load is asked for.
	static float FadeAtLoad() {
		Renderer fade = Engine.SceneObjects.First(o => o.name == "FadePlane").renderer;
		// -1 marks that no load has been asked for yet; a disabled fade plane counts as 0.
		float cover = -1f;
		Engine.LevelLoadRequested = name => cover = fade.enabled ? fade.material.color.a : 0f;
		// Stepping stops at the first load request or after 10 frames; with no request, -1 comes
		// back.
		for (int i = 0; i < 10 && cover < 0f; i++) Engine.Step(1f / 30);
		return cover;
	}
}
