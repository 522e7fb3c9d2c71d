/*
 * Plays the logo, controls and title scenes through Play.Run with scripted input ("press:",
 * "click:", "hold:", "slide:", "select:" with an "@" time). The tests assert on the time-stamped
 * lines the run prints. "--watch" adds a line with a named object's state at each whole second.
 * The last run's objects stay in Engine.SceneObjects and in UICamera.selectedObject, so a test can
 * read them or step on after Play.Run returns.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The logo, the controls screen and the title menu, played through the host.
public class MenuTests {

	[Fact]
	public void LogoRunsIntoTheTitleScreenOrAKeySkipsIt() {
		string[] lines = Play.Run("Logo", "--seconds", "10");
		Assert.True(Play.Has(lines, "0.00 scene Logo loaded"));
		// Without input, the logo moves on to the title screen within 10 s.
		Assert.True(Play.Has(lines, "LoadLevel TitleScreen"));
		Assert.True(Play.Has(lines, "scene TitleScreen loaded"));
		lines = Play.Run("Logo", "--seconds", "2", "press:Space@1");
		// A key at 1 s loads the title screen one frame later, at 1.03.
		Assert.Contains("1.03 LoadLevel TitleScreen", lines);

		// after its bounce the logo is dragged away, its rotation jittering a little each frame
		Play.Run("Logo", "--seconds", "5");
		// The scene left by the 5 s run is then stepped by hand for another 45 frames.
		Transform logo = Engine.SceneObjects.First(o => o.name == "Logo").transform;
		for (int i = 0; i < 45; i++) {
			Quaternion before = logo.rotation;
			Engine.Step(1f / 30);
			// An absolute dot product of 1 means no turn, and q and -q are the same rotation.
			// Requiring 0.85–0.99999 means every frame turns a little but never jumps far.
			Assert.InRange(Math.Abs(Quaternion.Dot(before, logo.rotation)), 0.85f, 0.99999f);
		}
	}

	[Fact]
	public void ControlsScreenShowsGamepadThenKeyboardThenFadesToTheTitleScreen() {
		// Space at 1 s and A at 3 s each move the camera 20 units along x: it is at 20 when
		// watched at 3.00 and at 40 at 5.00. Return at 5 s brings a single title-screen load at
		// 5.53.
		string[] lines = Play.Run("Controls", "--seconds", "6", "--watch", "Main Camera", "press:Space@1", "press:A@3", "press:Return@5");
		Assert.Contains("3.00 watch Main Camera: active (20.00, 0.00, -10.00)", lines);
		Assert.Contains("5.00 watch Main Camera: active (40.00, 0.00, -10.00)", lines);
		Assert.Equal("5.53 LoadLevel TitleScreen", lines.Single(l => l.Contains("LoadLevel")));
	}

	[Fact]
	public void KeyboardNavigatesTheMenus() {
		string[] lines = Play.Run("TitleScreen", "--seconds", "5", "press:S@1", "press:S@1.5", "press:W@2", "press:Space@2.5",
			"press:DownArrow@3", "press:Return@3.5");
		// Return at 3.5 s starts the story crawl about a second later, at 4.53.
		Assert.Contains("4.53 LoadLevel StoryCrawler", lines);
	}

	[Fact]
	public void EachMenuButtonDoesItsJob() {
		// The buttons are clicked two seconds apart, so the camera is watched once per screen,
		// after it has settled.
		string[] lines = Play.Run("TitleScreen", "--seconds", "21", "--watch", "MenuCamera", "click:SettingsButton@0.5",
			"click:ControlsMenuButton@2.5", "click:ControlsBackButton@4.5", "click:ScoresButton@6.5", "click:ScoresBackButton@8.5",
			"click:HelpButton@10.5", "click:HelpBackButton@12.5", "click:StartButton@14.5", "click:GameBackButton@16.5",
			"click:OnlineScoresButton@18", "click:ExitButton@19");
		Assert.True(Play.Has(lines, "scene TitleScreen loaded"));
		Assert.True(Play.Has(lines, "clickable StartButton ScoresButton SettingsButton HelpButton ExitButton StoryButton"));
		// The menu camera moves along z to a position for each screen. The title menu sits at
		// -700, settings at -1700, controls at -3700, scores at -2700, help at -4700 and the game
		// menu at 170; each back button returns to -700.
		string[] stops = { "2.00 watch MenuCamera: active (0.00, 0.00, -1700.00)", "4.00 watch MenuCamera: active (0.00, 0.00, -3700.00)",
			"6.00 watch MenuCamera: active (0.00, 0.00, -700.00)", "8.00 watch MenuCamera: active (0.00, 0.00, -2700.00)",
			"10.00 watch MenuCamera: active (0.00, 0.00, -700.00)", "12.00 watch MenuCamera: active (0.00, 0.00, -4700.00)",
			"14.00 watch MenuCamera: active (0.00, 0.00, -700.00)", "16.00 watch MenuCamera: active (0.00, 0.00, 170.00)",
			"18.00 watch MenuCamera: active (0.00, 0.00, -700.00)" };
		foreach (string stop in stops) Assert.Contains(stop, lines);
		Assert.True(Play.Has(lines, "OpenURL http://www.scores.example/leaderboard"));
		// Only the timestamp is cut off: the last printed line must be the quit.
		Assert.Equal("Quit", lines.Last().Substring(lines.Last().IndexOf(' ') + 1));
		// The story and survival buttons each load their scene one second after the click.
		Assert.Contains("1.50 LoadLevel StoryCrawler", Play.Run("TitleScreen", "--seconds", "2", "click:StoryButton@0.5"));
		Assert.Contains("1.50 LoadLevel Survival", Play.Run("TitleScreen", "--seconds", "2", "click:SurvivalButton@0.5"));
		Play.Run("TitleScreen", "--seconds", "3", "click:ScoresButton@0.5", "click:ScoresBackButton@1.5");
		// The keyboard selection lands on StartButton when returning from scores, and on the first
		// binding when opening controls.
		Assert.Equal("StartButton", UICamera.selectedObject.name);
		Play.Run("TitleScreen", "--seconds", "3", "click:SettingsButton@0.5", "click:ControlsMenuButton@1.5");
		Assert.Equal("MoveLeft1", UICamera.selectedObject.name);
	}

	[Fact]
	public void VolumeSlidersWriteTheirPreferencesAndTheMusicFollows() {
		string[] lines = Play.Run("TitleScreen", "--seconds", "3", "--watch", "MusicPlayer",
			"slide:FxVolumeSlider=0.5@1", "slide:MusicVolumeSlider=0.25@1");
		Assert.True(Play.Has(lines, "pref FxVolume=0.5"));
		Assert.True(Play.Has(lines, "pref MusicVolume=0.25"));
		// The music player's volume follows the slider by the next watched second.
		Assert.True(Play.Has(lines, "2.00 watch MusicPlayer: active (0.00, 0.00, 0.00) volume 0.25"));
	}

	[Fact]
	public void GlowQualityAndResolutionChoicesTakeEffect() {
		string[] lines = Play.Run("TitleScreen", "--seconds", "2", "select:GlowPopup=High@1", "select:QualityPopup=Low@1",
			"select:ResolutionPopup=1024 x 768@1", "click:FullScreenCheckbox@1", "click:ResolutionApplyButton@1.5");
		// High glow writes a strength of 4.6, and Low quality sets quality level 0.
		Assert.True(Play.Has(lines, "pref GlowStrength=4.6"));
		Assert.True(Play.Has(lines, "quality 0"));
		Assert.True(Play.Has(lines, "resolution 1024 x 768 full-screen"));
		lines = Play.Run("TitleScreen", "--seconds", "2", "click:FullScreenCheckbox@1", "click:ResolutionApplyButton@1.5");
		// Toggling only full-screen applies 1280 x 720, the resolution used when none is chosen.
		Assert.Contains("1.50 resolution 1280 x 720 full-screen", lines);
	}

	[Fact]
	public void DataShareCheckboxWritesItsPreference() {
		string[] lines = Play.Run("TitleScreen", "--seconds", "3", "click:DataShareCheckbox@1", "click:DataShareCheckbox@2");
		// Each click toggles the preference, which is written in the same frame as the click.
		Assert.Contains("1.00 pref ShareData=1", lines);
		Assert.Contains("2.00 pref ShareData=0", lines);
	}

	[Fact]
	public void RebindingAKeyPlaysWithItAndDefaultsComeBack() {
		// Clicking OK2 and then pressing E binds that action to E. At 5.00 the camera is at the
		// game-menu position (170), reached through the new binding. The defaults button then
		// restores Space.
		string[] lines = Play.Run("TitleScreen", "--seconds", "7", "--watch", "MenuCamera", "click:OK2@1", "press:E@1.5",
			"press:S@2.5", "press:Space@3", "press:E@3.5", "click:ControlsDefaultButton@5.5");
		Assert.Contains("2.00 text OK2Label: E", lines);
		Assert.Contains("5.00 watch MenuCamera: active (0.00, 0.00, 170.00)", lines);
		Assert.Contains("6.00 text OK2Label: Space", lines);
	}
}
