// Builds a level's in-game GUI (InGameGuiManager, tag "InGameGUI": its camera, score and hi-score labels, upgrade slider,
// and the pause, game-over, level-finished, initials-entry and hi-score panels) and the power-up, upgrade and three
// shot-upgrade notifications, off at the start.
using UnityEngine;

/// <summary>
/// Every GUI object except the notifications is built under one "InGameGUI" root.
/// </summary>
public static class LevelGui {

	/// <summary>
	/// Build sets the click clip before it builds any button, and Button reads it. A later Build
	/// replaces the clip only for buttons made after that call.
	/// </summary>
	static AudioClip click;

	/// <summary>
	/// The power-up notification and the upgrade notifications are root objects rather than
	/// children of the GUI. Each starts inactive, and only the Game_Manager holds references to
	/// them.
	/// </summary>
	public static void Build(Game_Manager manager) {
		click = Art.Clip("ButtonClick", 0.3f);
		GameObject powerUp = Art.Obj("PowerUpNotification");
		PowerupNotificationBehavior powerUpNotification = powerUp.AddComponent<PowerupNotificationBehavior>();
		powerUpNotification.labelText = LevelScene.Text("PowerUpLabel", powerUp);
		powerUpNotification.counterText = LevelScene.Text("PowerUpCounter", powerUp);
		powerUp.SetActive(false);
		manager.powerUpNotification = powerUpNotification;
		manager.upgradeNotification = Notification("UpgradeNotification");
		// Index 0 is the dual shot, 1 the tri shot and 2 the quad shot.
		manager.shotUpgradeNotifications = new Upgrade_Notification_Behavior[] { Notification("DualShotNotification"),
			Notification("TriShotNotification"), Notification("QuadShotNotification") };

		GameObject gui = Art.Obj("InGameGUI", null, "InGameGUI");
		InGameGuiManager guiManager = gui.AddComponent<InGameGuiManager>();
		Art.Obj("GUICamera", gui).AddComponent<Camera>();
		guiManager.scoreLabel = Label("ScoreLabel", gui);
		guiManager.upgradeSlider = Art.Obj("UpgradeSlider", gui).AddComponent<UISlider>();

		// The hi-score panel is the only panel shown at the start. Panel leaves pause, game-over,
		// level-finished and initials entry inactive.
		GameObject hiScore = Panel("HiScorePanel", gui, true);
		guiManager.hiScorePanel = hiScore.GetComponent<UIPanel>();
		guiManager.hiScoreLabel = Label("HiScoreLabel", hiScore);

		GameObject pause = Panel("PausePanel", gui, false);
		guiManager.pauseMenuPanel = pause.GetComponent<UIPanel>();
		GUI_MenuController menu = pause.AddComponent<GUI_MenuController>();
		Art.Audio(pause);
		menu.moveSound = Art.Clip("MenuMove", 0.2f);
		// The menu controller's buttonArray lists resume, main menu and exit in that order. Each
		// button's actionIndex equals its position in the list. ignoreArray is empty rather than
		// null.
		menu.ignoreArray = new GameObject[0];
		menu.buttonArray = new GameObject[3];
		string[] pauseButtons = { "ResumeButton", "PauseMainMenuButton", "PauseExitButton" };
		for (int i = 0; i < 3; i++) {
			GUI_PauseButton button = Button<GUI_PauseButton>(pauseButtons[i], pause);
			button.actionIndex = i;
			button.buttonActions = button.gameObject.AddComponent<GUI_PauseMenuButtonActions>();
			menu.buttonArray[i] = button.gameObject;
		}

		GameObject gameOver = Panel("GameOverPanel", gui, false);
		guiManager.gameOverMenuPanel = gameOver.GetComponent<UIPanel>();
		GUI_GameOver over = gameOver.AddComponent<GUI_GameOver>();
		over.scoreLabel = Label("GameOverScoreLabel", gameOver);
		// The rank and percentile labels start hidden. Their titles hold text, while their value
		// labels are empty.
		over.rankTitleLabel = Label("RankTitleLabel", gameOver, "RANK", false);
		over.rankLabel = Label("RankLabel", gameOver, "", false);
		over.percentileTitleLabel = Label("PercentileTitleLabel", gameOver, "PERCENTILE", false);
		over.percentileLabel = Label("PercentileLabel", gameOver, "", false);
		over.shipsDestroyedLabel = Label("GameOverShipsDestroyedLabel", gameOver);
		over.shotsFiredLabel = Label("GameOverShotsFiredLabel", gameOver);
		over.hitPercentageLabel = Label("GameOverHitPercentageLabel", gameOver);
		over.closeRangeDestroy = Label("GameOverCloseRangeLabel", gameOver);
		string[] overButtons = { "RetryButton", "GameOverMainMenuButton", "GameOverExitButton" };
		// The game-over buttons get action indices 0 to 2 in the order of overButtons. This panel
		// has no GUI_MenuController, so they are not collected in a button array.
		for (int i = 0; i < 3; i++) {
			GUI_GameOverButton button = Button<GUI_GameOverButton>(overButtons[i], gameOver);
			button.actionIndex = i;
			button.buttonActions = button.gameObject.AddComponent<GUI_GameOverMenuButtonActions>();
		}

		GameObject finished = Panel("LevelFinishedPanel", gui, false);
		// The field name levelFinishedMeuPanel is used as it stands on InGameGuiManager.
		guiManager.levelFinishedMeuPanel = finished.GetComponent<UIPanel>();
		GUI_LevelFinished levelFinished = finished.AddComponent<GUI_LevelFinished>();
		levelFinished.scoreLabel = Label("LevelScoreLabel", finished);
		levelFinished.shotsFiredLabel = Label("LevelShotsFiredLabel", finished);
		levelFinished.shipsDestroyedLabel = Label("LevelShipsDestroyedLabel", finished);
		levelFinished.hitPercentageLabel = Label("LevelHitPercentageLabel", finished);
		levelFinished.levelRating = Label("LevelRatingLabel", finished);
		levelFinished.closeRangeLabel = Label("LevelCloseRangeLabel", finished);
		GUI_LevelFinishedButton next = Button<GUI_LevelFinishedButton>("ContinueButton", finished);
		next.buttonActions = next.gameObject.AddComponent<GUI_LevelFinishedButtonActions>();

		GameObject initials = Panel("InitialsEntryPanel", gui, false);
		guiManager.initialsEntryPanel = initials.GetComponent<UIPanel>();
		GUI_InitialsEntry entry = initials.AddComponent<GUI_InitialsEntry>();
		entry.scoreLabel = Label("InitialsScoreLabel", initials);
		// The initials label starts with the text given here. Only the submit button gets a
		// reference to the entry script.
		entry.initialsLabel = Label("InitialsLabel", initials, "USA");
		entry.backgroundSprite = Art.Obj("InitialsBackground", initials).AddComponent<UISprite>();
		Button<GUI_InitialsButton>("SubmitInitialsButton", initials).initialsGUI = entry;
	}

	/// <summary>
	/// Each notification is a visible root object with its behaviour added before it is switched
	/// off.
	/// </summary>
	static Upgrade_Notification_Behavior Notification(string name) {
		GameObject notification = Art.Visual(name);
		Upgrade_Notification_Behavior behavior = notification.AddComponent<Upgrade_Notification_Behavior>();
		notification.SetActive(false);
		return behavior;
	}

	/// <summary>
	/// The shown flag becomes the panel's active state, and its UIPanel is added first.
	/// </summary>
	static GameObject Panel(string name, GameObject gui, bool shown) {
		GameObject panel = Art.Obj(name, gui);
		panel.AddComponent<UIPanel>();
		panel.SetActive(shown);
		return panel;
	}

	/// <summary>
	/// By default a label has empty text and is active. Callers pass shown = false to hide rank and
	/// percentile values.
	/// </summary>
	static UILabel Label(string name, GameObject parent, string text = "", bool shown = true) {
		GameObject labelObject = Art.Obj(name, parent);
		UILabel label = labelObject.AddComponent<UILabel>();
		label.text = text;
		labelObject.SetActive(shown);
		return label;
	}

	/// <summary>
	/// Every button gets a UIButtonSound playing the shared click clip, then the button script of
	/// type T, which is returned.
	/// </summary>
	static T Button<T>(string name, GameObject panel) where T : GUI_ButtonInterface {
		GameObject button = Art.Obj(name, panel);
		UIButtonSound sound = button.AddComponent<UIButtonSound>();
		sound.audioClip = click;
		return button.AddComponent<T>();
	}
}
