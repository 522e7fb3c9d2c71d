/*
 * Drives level scenes in two ways and checks game state, UI label text and the scenes asked to
 * load. One way is the LevelTest helpers, which load a scene and step it frame by frame. The other
 * is Play.Run, which plays the host and returns its time-stamped printed lines. In the Load-based
 * tests, Manager, Level and Ship are looked up afresh in the current scene, so Load must come
 * before Run, Spawn or Shoot. Only the loaded level is registered, so every other scene the level
 * asks for is just appended to the shared loads list.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The levels' course: waves, the level finished, Survival, pausing, the game over and its buttons, the rush.
public class LevelFlowTests : LevelTest {

	[Theory]
	[InlineData("City")]
	[InlineData("Mountains")]
	[InlineData("Ocean")]
	[InlineData("Survival")]
	public void WavesAdvanceAndShowTheirNumber(string level) {
		// Invincibility keeps the ship alive for the 630 frames (21 s at 1/30 s) the run needs to
		// reach a wave. The notification must read "WAVE " followed by that same wave number.
		Load(level);
		Attributes.SetInvincible(true);
		Run(21f);
		Assert.True(Level.currentWave >= 1);
		Assert.Equal("WAVE " + Level.currentWave, Text("WaveNotification"));
	}

	[Theory]
	[InlineData("City", "Scene3", 0)]
	[InlineData("Mountains", "Scene5", 3)]
	[InlineData("Ocean", "Scene7", 3)]
	public void FinalWaveClearedFinishesTheLevelAndContinueLoadsTheNextCutscene(string level, string next, int shots) {
		Load(level);
		// Starting at wave 9 skips to the last wave; after five seconds the wave counter must be
		// at least 10.
		Level.currentWave = 9;
		Attributes.SetInvincible(true);
		// Holding RightArrow for one second gives the 3 shots that the later shot-count asserts
		// expect. PlayerTests expects the same count from a one-second hold.
		if (shots > 0) Hold("RightArrow", 1f);
		else Run(1f);
		Run(4f);
		Assert.True(Level.currentWave >= 10);
		// The level stays open while the last wave's enemies are alive.
		Assert.False(Manager.IsLevelFinished());
		// Spawners() finds every Enemy_Spawner field on Level by reflection, so this clears every
		// enemy type at once.
		foreach (Enemy_Spawner spawner in Spawners()) spawner.DestroyAllEnemies();
		if (level == "City") { // City waits while an enemy is in view
			// A big shooter 10 units ahead of the ship must keep City from finishing for half a
			// second.
			Spawn("bigShooterSpawner", 0f, 10f);
			Run(0.5f);
			Assert.False(Manager.IsLevelFinished());
			Level.bigShooterSpawner.DestroyAllEnemies();
		}
		Run(0.5f);
		Assert.True(Manager.IsLevelFinished());
		Assert.True(Find("LevelFinishedPanel").activeSelf);
		Assert.Equal(shots, Manager.GetShotsFired());
		Assert.Equal(shots.ToString(), Text("LevelShotsFiredLabel"));
		// The score label uses "n0" formatting, with thousands separators and no decimals.
		Assert.Equal(Manager.getScore().ToString("n0"), Text("LevelScoreLabel"));
		Assert.Equal(Manager.GetTotalKills().ToString(), Text("LevelShipsDestroyedLabel"));
		Assert.Matches("^[0-9]+%$", Text("LevelHitPercentageLabel"));
		Assert.Contains(Text("LevelRatingLabel"), new[] { "A", "B", "C", "D", "E" });
		// Exactly one load is recorded, the next cutscene, because the loads list only collects
		// non-level requests.
		Find("ContinueButton").SendMessage("OnClick");
		Assert.Equal(new[] { next }, loads);
	}

	[Fact]
	public void SurvivalSetsLevelThreeAndShowsTheHiScore() {
		// Each prefs line is a type tag, a key and a value, separated by tabs. This line seeds a
		// HighScore0 of 12500 before the host starts. The file is deleted once the run's lines are
		// captured.
		string prefs = Path.GetTempFileName();
		File.WriteAllText(prefs, "i\tHighScore0\t12500\n");
		string[] lines = Play.Run("Survival", "--seconds", "1", "--prefs", prefs);
		File.Delete(prefs);
		// Manager is still readable after Play.Run because the run's GameManager is left in the
		// engine's scene.
		Assert.Equal(3, Manager.GetCurrentLevelNumber());
		Assert.Contains("1.00 text HiScoreLabel: 12,500", lines);
		Assert.Contains("1.00 text WaveNotification: WAVE 0", lines);
		Assert.False(Play.Has(lines, "HiScorePanel hidden"));
		// City hides the hi-score panel, while Survival, checked above, does not.
		Assert.True(Play.Has(Play.Run("City", "--seconds", "1"), "panel HiScorePanel hidden"));
	}

	[Fact]
	public void PausingStopsTheGameTimeAndTheMenuResumesOrLeaves() {
		// Return pauses and Resume unpauses; the second pause is closed from the menu with S and
		// Space. Both leave buttons are then clicked at 3.5 s.
		string[] lines = Play.Run("City", "--seconds", "4", "press:Return@1", "click:ResumeButton@2", "press:Return@2.5", "press:S@2.7", "press:Space@2.9",
			"press:Return@3.2", "click:PauseMainMenuButton@3.5", "click:PauseExitButton@3.5");
		// Each panel change prints one frame after its input, for example 1.03 for the Return
		// press at 1 s.
		Assert.Equal(new[] { "1.03 panel PausePanel shown", "2.03 panel PausePanel hidden", "2.53 panel PausePanel shown", "2.93 panel PausePanel hidden",
			"3.23 panel PausePanel shown" }, lines.Where(l => l.Contains("PausePanel")));
		// Game time runs only while unpaused: 0–1.03, 2.03–2.53 and 2.93–3.23 add up to about 1.83
		// s.
		Assert.InRange(Clock.GetTime(), 1.8f, 2f);
		// Both leave actions land at 3.50, in the order they were clicked.
		Assert.Equal(new[] { "3.50 LoadLevel TitleScreen", "3.50 Quit" }, lines.Skip(lines.Length - 2));
	}

	[Fact]
	public void ShipHitByAnEnemyOrAProjectileFallsExplodesAndEndsTheGame() {
		// The same crash is tried twice: once with a mine placed on the ship, once with a
		// projectile fired from 6 units ahead.
		foreach (bool projectile in new[] { false, true }) {
			Load("City");
			Run(0.1f);
			if (projectile) Shoot(Pools.GetShooterProjectilePool(), 0f, 6f);
			else Spawn("mineSpawner", 0f, 0f);
			Run(1f);
			// One second after the hit the ship is falling, below play height but above 1, and the
			// game is not yet over.
			Assert.InRange(Ship.transform.position.y, 1f, LevelScene.PlayHeight - 1f);
			Assert.False(Manager.IsGameOver());
			Run(3f);
			// Once the ship is destroyed, the tag lookup finds nothing.
			Assert.Null(Ship);
			Assert.True(Manager.IsGameOver());
			Assert.True(Find("GameOverPanel").activeSelf);
			// a batch still spawning spawns no more, and the ship's explosion goes once it is over
			int mines = Spawner("mineSpawner").GetAciveEnemies().Length;
			// Asking for 3 more mines after game over must leave the active count unchanged five
			// seconds later.
			Spawner("mineSpawner").SpawnEnemies(3);
			Run(5f);
			Assert.Equal(mines, Spawner("mineSpawner").GetAciveEnemies().Length);
			Assert.DoesNotContain(Engine.SceneObjects, o => o.name == "ShipFinalExplosion(Clone)");
		}
	}

	[Fact]
	public void GameOverButtonsRetryTheLevelGoToTheMenuOrQuit() {
		// All three buttons are clicked at 10 s in one run; the last three lines follow the click
		// order.
		string[] lines = Play.Run("City", "--seconds", "11", "click:RetryButton@10", "click:GameOverMainMenuButton@10", "click:GameOverExitButton@10");
		Assert.True(Play.Has(lines, "panel GameOverPanel shown"));
		Assert.True(Play.Has(lines, "text GameOverShotsFiredLabel: 0"));
		// With no shots fired, the hit percentage shows 0%.
		Assert.True(Play.Has(lines, "text GameOverHitPercentageLabel: 0%"));
		Assert.Equal(new[] { "10.00 LoadLevel City", "10.00 LoadLevel TitleScreen", "10.00 Quit" }, lines.Skip(lines.Length - 3));
	}

	[Fact]
	public void HighScoreAsksForInitialsBeforeTheGameOverPanel() {
		Load("City");
		Run(0.1f);
		// A score of 5000 before the fatal hit sends the game over to initials entry instead of
		// the game-over panel.
		Manager.score = 5000;
		Shoot(Pools.GetShooterProjectilePool(), 0f, 6f);
		Run(5f);
		Assert.True(Manager.IsGameOver());
		Assert.True(Find("InitialsEntryPanel").activeSelf);
		Assert.False(Find("GameOverPanel").activeSelf);
		// The typed input becomes "ACD". Letters are upper-cased and backspace removes the b.
		// Space and newline add nothing, and the e is dropped once three letters are held.
		foreach (char c in "ab\b c\nde") { Engine.Type(c); Engine.Step(Frame); }
		Assert.Equal("ACD", Text("InitialsLabel"));
		Assert.Equal("5,000", Text("InitialsScoreLabel"));
		Color[] colors = new Color[6]; // the initials change colour every 0.03 s
		// Six samples 0.01 s apart span 0.06 s, so a 0.03 s colour cycle changes once or twice
		// between neighbouring samples, depending on phase.
		for (int i = 0; i < colors.Length; i++) { Engine.Step(0.01f); colors[i] = Find("InitialsLabel").GetComponent<UILabel>().color; }
		Assert.InRange(Enumerable.Range(1, 5).Count(i => !colors[i].Equals(colors[i - 1])), 1, 2);
		Find("SubmitInitialsButton").SendMessage("OnClick");
		Run(0.1f);
		Assert.False(Find("InitialsEntryPanel").activeSelf);
		Assert.True(Find("GameOverPanel").activeSelf);
		// Submitting stores the score and initials in slot 0.
		Assert.Equal(5000, PlayerPrefs.GetInt("HighScore0"));
		Assert.Equal("ACD", PlayerPrefs.GetString("HighScoreInitials0"));
	}

	[Fact]
	public void EnemiesAreRushedNearAnIdlePlayer() {
		Load("City");
		// For 140 frames (about 4.7 s) the player stays idle. Each frame every active mine has its
		// speed reset and is pushed 80 units out along its bearing, so none closes in.
		for (int i = 0; i < 140; i++) {
			Engine.Step(Frame);
			foreach (GameObject mine in Spawner("mineSpawner").GetAciveEnemies()) {
				mine.GetComponent<Mine_Behavior>().ResetSpeed();
				mine.transform.position = Ship.transform.position + (mine.transform.position - Ship.transform.position).normalized * 80f;
			}
			// one mine out of view but too near to rush
			Spawner("mineSpawner").GetAciveEnemies()[0].transform.position = Ship.transform.position + new Vector3(0f, 0f, 35f);
		}
		// No rush starts while the mines are held off.
		Assert.False(Level.IsRush());
		Run(1f);
		Assert.True(Level.IsRush());
		// One second after the mines are released, the rush must bring 16 of them within 50 units
		// of the ship.
		Assert.Equal(16, Spawner("mineSpawner").GetAciveEnemies().Count(mine => Distance(mine) <= 50f));
	}
}
