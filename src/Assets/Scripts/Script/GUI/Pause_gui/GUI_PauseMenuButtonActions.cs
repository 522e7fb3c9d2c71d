/*
 * Handles the pause-menu buttons: 0 resumes play, 1 loads TitleScreen and 2 quits; other indices
 * do nothing.
 */
using UnityEngine;

public class GUI_PauseMenuButtonActions : MonoBehaviour {
	
	private const int RESUME_GAME = 0;
	private const int MAIN_MENU = 1;
	private const int EXIT_GAME = 2;
	
	public void ButtonAction(int actionIndex) {
		
		switch(actionIndex) {
			
			case RESUME_GAME:
					ResumeGame();
					break;
				
			case MAIN_MENU:
					ReturnToMainMenu();
					break;
				
			case EXIT_GAME:
					ExitGame();
					break;
				
			default:
				break;
			
		}
	}
	
	private void ResumeGame() {
		// Resume hides the parent object only when it carries a UIPanel, then tells
		// InGameGuiManager to unpause so game time runs again.
		if(WillUtils.GetParentTransform(this.transform).GetComponent<UIPanel>() != null) {
			WillUtils.GetParentTransform(this.transform).gameObject.SetActive(false);
		}
		GameObject.FindGameObjectWithTag("InGameGUI").GetComponent<InGameGuiManager>().SetPaused(false);
	}
	
	private void ReturnToMainMenu() {
		Application.LoadLevel("TitleScreen");
	}
	
	private void ExitGame() {
		Application.Quit();
	}
	
}
