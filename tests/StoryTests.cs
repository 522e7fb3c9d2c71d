using Xunit;

// The story crawl, the cutscenes and the end screen, played through the host.
public class StoryTests {

	[Fact]
	public void CrawlLoadsSceneOneByDistanceFasterWithOkAndAtOnceWithPause() {
		Assert.True(Play.Has(Play.Run("StoryCrawler", "--seconds", "63", "--step", "0.1"), "62.00 LoadLevel Scene1"));
		Assert.True(Play.Has(Play.Run("StoryCrawler", "--seconds", "15", "hold:Space@0-15"), "14.03 LoadLevel Scene1"));
		Assert.Contains("3.03 LoadLevel Scene1", Play.Run("StoryCrawler", "--seconds", "4", "press:Return@1"));
	}

	[Fact]
	public void CutsceneTypesItsDialogueAndLoadsTheNextSceneOrSkipsToItsLevel() {
		string[] lines = Play.Run("Scene1", "--seconds", "61");
		Assert.True(Play.Has(lines, "text TextLeft: Chief Sciencing Officer / Dr Zutroy Tibor"));
		Assert.True(Play.Has(lines, "17.00 text TextRight: \"This is welcome news, / doctor."));
		Assert.True(Play.Has(lines, "60.00 LoadLevel Scene2"));
		Assert.True(Play.Has(lines, "scene Scene2 loaded"));
		Assert.Contains("5.03 LoadLevel City", Play.Run("Scene1", "--seconds", "5.5", "press:Space@3"));
	}

	[Fact]
	public void EndScreenReturnsToTheTitleScreenOnAKeyAfterAWhile() {
		string[] lines = Play.Run("EndScreen", "--seconds", "5", "press:Space@1", "press:Space@4");
		Assert.Contains("4.03 LoadLevel TitleScreen", lines);
		Assert.DoesNotContain("1.03 LoadLevel TitleScreen", lines);
	}
}
