/*
 * Runs the title screen, whose menus sit at different local Z positions in front of one NGUI
 * camera. Each Show method disables every panel's GUI_MenuController and tweens the camera to that
 * menu's position over one second with iTween. It then selects a default button and enables only
 * that menu's controller, so at most one menu takes input at a time. The level-loading actions
 * fade the screen out, wait a second, then load the scene.
 */
using UnityEngine;
using System.Collections;

public class GUI_MainMenuButtonActions : MonoBehaviour {
	
	private const int START_GAME = 0;
	private const int SCORE_LIST = 1;
	private const int SETTINGS_MENU = 2;
	private const int EXIT = 3;
	private const int HELP = 4;
	private const int RETURN_TO_MAIN_MENU = 9;
	private const int LOAD_SURVIVAL = 10;
	private const int LOAD_STORY = 11;
	private const int ONLINE_SCORES = 20;
	private const int CONFIG_CONTROLS = 30;
	private const int HELP_MENU = 40;
	
	public Camera nGuiCamera;
	
	/// <summary>
	/// These are the local camera positions for each menu; they differ only in Z, so moving the
	/// camera along Z switches menus.
	/// </summary>
	private Vector3 mainMenuPosition = new Vector3(0,0,-700);
	private Vector3 settingsMenuPosition = new Vector3(0,0,-1700);
	private Vector3 scoreMenuPosition = new Vector3(0,0,-2700);
	private Vector3 startGameMenuPosition = new Vector3(0,0,170);
	private Vector3 controlsMenuPosition = new Vector3(0,0,-3700);
	private Vector3 helpMenuPosition = new Vector3(0,0,-4700);
	
	public FadePlaneBehavior fadePlane;
	
	public UIButton mainMenuDefaultButton;
	public UIButton settingsMenuDefaultButton;
	public UIButton scoreMenuDefaultButton;
	public UIButton helpMenuDefaultButton;
	
	public UIPanel mainMenuPanel;
	public UIPanel gameMenuPanel;
	public UIPanel settingsMenuPanel;
	public UIPanel controllerMenuPanel;
	public UIPanel scoresMenuPanel;
	public UIPanel helpMenuPanel;
	
	public void ButtonAction(int actionIndex) {
		
		// Codes: 0 game menu, 1 scores, 2 settings, 3 quit, 4 help, 9 main menu, 10 and 11 load a
		// level, 20 opens the online leaderboard in the browser, 30 controls; any other code does
		// nothing.
		switch(actionIndex) {
			
			case START_GAME:
					ShowGameMenu();
					break;
				
			case SCORE_LIST:
					ShowScoreMenu();
					break;
				
			case SETTINGS_MENU:
					ShowSettingsMenu();
					break;
				
			case EXIT:
					Application.Quit();
					break;
				
			case RETURN_TO_MAIN_MENU:
					ShowMainMenu();
					break;
				
			case LOAD_SURVIVAL:
					StartCoroutine(LoadSurvivalLevel());
					break;
				
			case LOAD_STORY:
					StartCoroutine(LoadStoryLevel());
					break;
				
			case ONLINE_SCORES:
					Application.OpenURL("http://www.scores.example/leaderboard");
					break;
				
			case CONFIG_CONTROLS:
					ShowControlsMenu();
					break;
				
			case HELP:
					ShowHelpMenu();
					break;
				
			default:
				break;
			
		}
	}
	
	private void ShowGameMenu() {
		DisableAllMenuControllers();
		Hashtable args = new Hashtable();
		// islocal makes iTween move the camera in its parent's space, which matches the local
		// positions above.
		args.Add("islocal",true);
		args.Add("position",startGameMenuPosition);
		args.Add("time",1f);
		iTween.MoveTo(nGuiCamera.gameObject,args);
		// Sets NGUI's selected object so the new menu starts with a button selected.
		UICamera.selectedObject = mainMenuDefaultButton.gameObject;
		gameMenuPanel.GetComponent<GUI_MenuController>().enabled = true;
	}
	
	private void ShowSettingsMenu() {
		DisableAllMenuControllers();
		Hashtable args = new Hashtable();
		args.Add("islocal",true);
		args.Add("position",settingsMenuPosition);
		args.Add("time",1f);
		iTween.MoveTo(nGuiCamera.gameObject,args);
		UICamera.selectedObject = settingsMenuDefaultButton.gameObject;
		settingsMenuPanel.GetComponent<GUI_MenuController>().enabled = true;
	}
	
	private void ShowScoreMenu() {
		DisableAllMenuControllers();
		Hashtable args = new Hashtable();
		args.Add("islocal",true);
		args.Add("position",scoreMenuPosition);
		args.Add("time",1f);
		iTween.MoveTo(nGuiCamera.gameObject,args);
		UICamera.selectedObject = scoreMenuDefaultButton.gameObject;
		scoresMenuPanel.GetComponent<GUI_MenuController>().enabled = true;
	}
	
	private void ShowMainMenu() {
		DisableAllMenuControllers();
		Hashtable args = new Hashtable();
		args.Add("islocal",true);
		args.Add("position",mainMenuPosition);
		args.Add("time",1f);
		iTween.MoveTo(nGuiCamera.gameObject,args);
		UICamera.selectedObject = mainMenuDefaultButton.gameObject;
		mainMenuPanel.GetComponent<GUI_MenuController>().enabled = true;
	}
	
	private void ShowControlsMenu() {
		DisableAllMenuControllers();
		Hashtable args = new Hashtable();
		args.Add("islocal",true);
		args.Add("position",controlsMenuPosition);
		args.Add("time",1f);
		iTween.MoveTo(nGuiCamera.gameObject,args);
		// The controls menu takes its first button from its controller's buttonArray, which must
		// not be empty.
		UICamera.selectedObject = controllerMenuPanel.GetComponent<GUI_MenuController>().buttonArray[0];
		controllerMenuPanel.GetComponent<GUI_MenuController>().enabled = true;
	}
	
	private void ShowHelpMenu() {
		DisableAllMenuControllers();
		Hashtable args = new Hashtable();
		args.Add("islocal",true);
		args.Add("position",helpMenuPosition);
		args.Add("time",1f);
		iTween.MoveTo(nGuiCamera.gameObject,args);
		UICamera.selectedObject = helpMenuDefaultButton.gameObject;
		helpMenuPanel.GetComponent<GUI_MenuController>().enabled = true;
	}
	
	IEnumerator LoadSurvivalLevel() {
		fadePlane.FadeOut(1f);
		// The one-second wait matches the fade length passed above, so the scene switches after
		// the fade; WaitForSeconds uses scaled time.
		yield return new WaitForSeconds(1);
		Application.LoadLevel("Survival");
	}
	
	IEnumerator LoadStoryLevel() {
		fadePlane.FadeOut(1f);
		yield return new WaitForSeconds(1);
		Application.LoadLevel("StoryCrawler");
	}
	
	private void DisableAllMenuControllers() {
		// Each of the six panels must carry a GUI_MenuController, or these lookups fail.
		mainMenuPanel.GetComponent<GUI_MenuController>().enabled = false;
		gameMenuPanel.GetComponent<GUI_MenuController>().enabled = false;
		settingsMenuPanel.GetComponent<GUI_MenuController>().enabled = false;
		controllerMenuPanel.GetComponent<GUI_MenuController>().enabled = false;
		scoresMenuPanel.GetComponent<GUI_MenuController>().enabled = false;
		helpMenuPanel.GetComponent<GUI_MenuController>().enabled = false;
	}
	
}
