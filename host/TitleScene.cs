// Builds the TitleScreen scene: the NGUI menu camera with GUI_MainMenuButtonActions, six menu panels with their
// controllers and buttons, the settings widgets, a rebind button for each input, InputManager, the music player, a fade plane.
using System.Collections.Generic;
using UnityEngine;

public static class TitleScene {

	/// <summary>
	/// Each input gets a row and two rebind buttons named without spaces, such as MoveLeft1
	/// (primary) and MoveLeft2.
	/// </summary>
	static readonly string[] inputs = { "Move Left", "Move Right", "Move Up", "Move Down", "Fire Left", "Fire Right",
		"Fire Up", "Fire Down", "Pause", "OK", "Mouse Fire" };

	/// <summary>
	/// Static so that Buttons can link every menu button to the camera's actions object. Build sets
	/// it before any panel is made.
	/// </summary>
	static GUI_MainMenuButtonActions actions;
	/// <summary>
	/// Set before the first Button call, because each button's UIButtonSound takes this clip.
	/// </summary>
	static AudioClip selectSound;

	public static void Build() {
		GameObject music = Art.Obj("MusicPlayer", null, "MusicPlayer");
		Art.Audio(music, Art.Clip("TitleTheme", 120f));
		music.AddComponent<Music_Player>();
		Art.Obj("InputManager").AddComponent<InputManager>();

		GameObject root = Art.Obj("UI Root");
		GameObject camera = Art.Obj("MenuCamera", root);
		camera.transform.localPosition = new Vector3(0f, 0f, -700f);
		actions = camera.AddComponent<GUI_MainMenuButtonActions>();
		actions.nGuiCamera = camera.AddComponent<Camera>();
		actions.fadePlane = FadePlane.Build(camera);
		selectSound = Art.Clip("MenuSelect", 0.3f);

		// The panels sit at different z offsets under the root: main 0, game 870, settings -1000,
		// scores -2000, controls -3000 and help -4000.
		GameObject main = Panel(root, "MainMenuPanel", 0f);
		main.AddComponent<GUI_MainMenuPanel>();
		actions.mainMenuPanel = main.GetComponent<UIPanel>();
		// The numbers are action indexes given to GUI_MainMenuButton, not positions. The order of
		// the names sets the controller's button order, so Help comes before Exit here, and
		// StartButton, being first, is the default.
		actions.mainMenuDefaultButton = Buttons(main, "StartButton", 0, "ScoresButton", 1, "SettingsButton", 2, "HelpButton", 4, "ExitButton", 3);

		GameObject game = Panel(root, "GameMenuPanel", 870f);
		actions.gameMenuPanel = game.GetComponent<UIPanel>();
		Buttons(game, "StoryButton", 11, "SurvivalButton", 10, "GameBackButton", 9);

		GameObject settings = Panel(root, "SettingsMenuPanel", -1000f);
		actions.settingsMenuPanel = settings.GetComponent<UIPanel>();
		GameObject fx = Widget<UISlider>(Art.Obj("FxVolumeRow", settings), "FxVolumeSlider");
		fx.AddComponent<ControlsFxSlider>();
		GameObject musicVolume = Widget<UISlider>(Art.Obj("MusicVolumeRow", settings), "MusicVolumeSlider");
		musicVolume.AddComponent<ControlsMusicSlider>();
		GameObject glow = Widget<UIPopupList>(Art.Obj("GlowRow", settings), "GlowPopup");
		glow.AddComponent<ControlsGlowPopup>().popupList = glow.GetComponent<UIPopupList>();
		GameObject quality = Widget<UIPopupList>(Art.Obj("QualityRow", settings), "QualityPopup");
		quality.AddComponent<ControlsQualityPopup>();
		GameObject resolutionRow = Art.Obj("ResolutionRow", settings);
		GameObject resolution = Widget<UIPopupList>(resolutionRow, "ResolutionPopup");
		GameObject fullScreen = Widget<UICheckbox>(resolutionRow, "FullScreenCheckbox");
		resolution.AddComponent<ControlsResolutionPopup>().fullScreenCheckBox = fullScreen.GetComponent<UICheckbox>();
		fullScreen.AddComponent<ControlsFullScreenCheckbox>().checkBox = fullScreen.GetComponent<UICheckbox>();
		Button(resolutionRow, "ResolutionApplyButton").AddComponent<ResolutionApplyButton>();
		GameObject share = Widget<UICheckbox>(Art.Obj("DataShareRow", settings), "DataShareCheckbox");
		share.AddComponent<ControlsDataShare>().checkBox = share.GetComponent<UICheckbox>();
		actions.settingsMenuDefaultButton = Buttons(settings, "ControlsMenuButton", 30, "SettingsBackButton", 9);
		// Only the two sliders and three popups go into the settings controller's ignoreArray. The
		// checkboxes, the apply button and the two menu buttons are not in it.
		settings.GetComponent<GUI_MenuController>().ignoreArray = new GameObject[] { fx, musicVolume, glow, quality, resolution };

		GameObject controls = Panel(root, "ControlsMenuPanel", -3000f);
		actions.controllerMenuPanel = controls.GetComponent<UIPanel>();
		// The controls panel's button order is built by hand: 22 rebind buttons (11 inputs with
		// two slots each), then the reset button, then the back button.
		List<GameObject> rebinds = new List<GameObject>();
		foreach (string input in inputs) {
			string name = input.Replace(" ", "");
			GameObject row = Art.Obj(name + "Row", controls);
			row.AddComponent<ControlsMenuItem>();
			for (int slot = 1; slot <= 2; slot++) {
				GameObject button = Button(row, name + slot);
				Art.Obj(name + slot + "Label", button).AddComponent<UILabel>();
				ControlsButton rebind = button.AddComponent<ControlsButton>();
				rebind.inputName = input;
				rebind.isPrimary = slot == 1;
				rebinds.Add(button);
			}
		}
		GameObject reset = Button(controls, "ControlsDefaultButton");
		reset.AddComponent<ControlsDefaultButton>();
		rebinds.Add(reset);
		Buttons(controls, "ControlsBackButton", 9);
		// Buttons has just set buttonArray to the back button alone. That button is read back and
		// appended before the full list replaces the array.
		rebinds.Add(controls.GetComponent<GUI_MenuController>().buttonArray[0]);
		controls.GetComponent<GUI_MenuController>().buttonArray = rebinds.ToArray();

		GameObject scores = Panel(root, "ScoresMenuPanel", -2000f);
		actions.scoresMenuPanel = scores.GetComponent<UIPanel>();
		actions.scoreMenuDefaultButton = Buttons(scores, "OnlineScoresButton", 20, "ScoresBackButton", 9);

		GameObject help = Panel(root, "HelpMenuPanel", -4000f);
		actions.helpMenuPanel = help.GetComponent<UIPanel>();
		actions.helpMenuDefaultButton = Buttons(help, "HelpBackButton", 9);
	}

	// A panel facing the camera's stop: UIPanel, its sound and its GUI_MenuController (only the main one enabled).
	static GameObject Panel(GameObject root, string name, float z) {
		GameObject panel = Art.Obj(name, root);
		panel.transform.localPosition = new Vector3(0f, 0f, z);
		panel.AddComponent<UIPanel>();
		Art.Audio(panel);
		GUI_MenuController controller = panel.AddComponent<GUI_MenuController>();
		controller.moveSound = Art.Clip("MenuMove", 0.2f);
		// The arrays start empty rather than null, so a panel that never gets buttons still has
		// valid arrays.
		controller.buttonArray = new GameObject[0];
		controller.ignoreArray = new GameObject[0];
		controller.enabled = name == "MainMenuPanel";
		return panel;
	}

	// Menu buttons (name and action index pairs) on a panel: its controller's buttons; gives the first one.
	static UIButton Buttons(GameObject panel, params object[] nameAndAction) {
		// The items are read as name then int pairs, and a trailing odd item is dropped by the
		// halving. At least one pair is required, because the first button is returned.
		GameObject[] buttons = new GameObject[nameAndAction.Length / 2];
		for (int i = 0; i < buttons.Length; i++) {
			buttons[i] = Button(panel, (string)nameAndAction[2 * i]);
			GUI_MainMenuButton menuButton = buttons[i].AddComponent<GUI_MainMenuButton>();
			menuButton.actionIndex = (int)nameAndAction[2 * i + 1];
			menuButton.buttonActions = actions;
		}
		// This replaces any buttonArray the panel had before.
		panel.GetComponent<GUI_MenuController>().buttonArray = buttons;
		return buttons[0].GetComponent<UIButton>();
	}

	static GameObject Button(GameObject parent, string name) {
		GameObject button = Art.Obj(name, parent);
		button.AddComponent<UIButton>();
		UIButtonSound sound = button.AddComponent<UIButtonSound>();
		sound.audioClip = selectSound;
		return button;
	}

	/// <summary>
	/// Adds one component of type T to a new child of row and returns the child.
	/// </summary>
	static GameObject Widget<T>(GameObject row, string name) where T : Component {
		GameObject widget = Art.Obj(name, row);
		widget.AddComponent<T>();
		return widget;
	}
}
