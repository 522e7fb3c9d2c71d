/*
 * Builds a Game_Manager through Rig and checks two rules: the player's fire rate and projectile
 * setting at chosen scores, and the high score table written to PlayerPrefs after eleven initials
 * entries. Each test resets the engine, gives the scripts the notification, GUI and label objects
 * they are handed, and steps the engine one frame at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The game's rules on upgrades by score and on the high score table.
public class GameRuleTests {

	[Fact]
	public void UpgradeManagerReachesLevelsAboveTenByScore(){
		Engine.Reset();
		Game_Manager gameManager = Rig.GameManager();
		gameManager.upgradeNotification = Notification();
		gameManager.shotUpgradeNotifications = new Upgrade_Notification_Behavior[]{Notification(), Notification(), Notification()};
		// The Upgrade_Manager gets six default colours right after AddComponent, before the first
		// step.
		gameManager.gameObject.AddComponent<Upgrade_Manager>().colorArray = new Color[6];
		Player_Attributes attributes = gameManager.GetPlayerAttributes();

		// Each score is set, then one frame is stepped. 100000 gives projectile setting 3; 250000
		// gives fire rate 0.1 with the setting still 3; 600001 gives fire rate 0.04.
		gameManager.score = 100000;
		Engine.Step(1f / 30);
		Assert.Equal(3, attributes.GetProjectileSetting());

		gameManager.score = 250000;
		Engine.Step(1f / 30);
		Assert.Equal(0.1f, attributes.GetFireRate());
		Assert.Equal(3, attributes.GetProjectileSetting());

		gameManager.score = 600001;
		Engine.Step(1f / 30);
		Assert.Equal(0.04f, attributes.GetFireRate());
	}

	[Fact]
	public void SubmittedInitialsFillTheHighScoreTableInOrder(){
		Engine.Reset();
		Game_Manager gameManager = Rig.GameManager();
		gameManager.gameObject.AddComponent<ScoreManager>();
		GameObject gui = new GameObject("InGameGUI");
		gui.tag = "InGameGUI";
		gui.AddComponent<InGameGuiManager>().enabled = false;

		// There are eleven scores for ten places, so after sorting highest first the lowest, 800,
		// drops out. Score i gets initials 'A' + i followed by XY; for example 30000 is entry 3,
		// so DXY.
		long[] scores = {5000, 12500, 800, 30000, 7000, 999, 45000, 2000, 16000, 3300, 9100};
		for(int i = 0; i < scores.Length; i++){
			SubmitInitials(gameManager, scores[i], (char)('A' + i) + "XY");
		}

		int[] places = Enumerable.Range(0, 10).ToArray();
		long[] expected = scores.OrderByDescending(score => score).Take(10).ToArray();
		// Places 0 to 9 are read from the keys HighScore0 to HighScore9 and HighScoreInitials0 to
		// HighScoreInitials9, highest first. The top score, 45000, must also be what GetHiScore
		// returns.
		Assert.Equal(expected, places.Select(place => (long)PlayerPrefs.GetInt("HighScore" + place)));
		Assert.Equal(expected.Select(score => (char)('A' + System.Array.IndexOf(scores, score)) + "XY"),
			places.Select(place => PlayerPrefs.GetString("HighScoreInitials" + place)));
		Assert.Equal(45000, gameManager.GetHiScore());
	}

	static Upgrade_Notification_Behavior Notification(){
		return new GameObject("UpgradeNotification").AddComponent<Upgrade_Notification_Behavior>();
	}

	/// <summary>
	/// Each score gets a fresh GUI_InitialsEntry with its own labels and background. The initials
	/// label starts as USA, and each letter is typed with one frame stepped before SubmitInitials,
	/// so the table must end with the typed letters and not USA.
	/// </summary>
	static void SubmitInitials(Game_Manager gameManager, long score, string initials){
		gameManager.score = score;
		GUI_InitialsEntry entry = new GameObject("InitialsEntry").AddComponent<GUI_InitialsEntry>();
		entry.scoreLabel = new GameObject("ScoreLabel").AddComponent<UILabel>();
		entry.initialsLabel = new GameObject("InitialsLabel").AddComponent<UILabel>();
		entry.initialsLabel.text = "USA";
		entry.backgroundSprite = new GameObject("Background").AddComponent<UISprite>();
		foreach(char letter in initials){
			Engine.Type(letter);
			Engine.Step(1f / 30);
		}
		entry.SubmitInitials();
	}
}
