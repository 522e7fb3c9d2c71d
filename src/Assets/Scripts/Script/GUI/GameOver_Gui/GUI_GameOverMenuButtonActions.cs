/*
 * Maps game-over button indices to scene changes: 0 reloads the current level, 1 loads TitleScreen
 * and 2 quits; other indices do nothing.
 */
using UnityEngine;

public class GUI_GameOverMenuButtonActions : MonoBehaviour {
	
	private const int RETRY = 0;
	private const int MAIN_MENU = 1;
	private const int EXIT_GAME = 2;
	
	public void ButtonAction(int actionIndex) {
		
		switch(actionIndex) {
			
			case RETRY:
				RetryGame();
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
	
	private void RetryGame() {
		
		// Retry loads the scene named by Game_Manager's current level, so the scene name and the
		// level name must match.
		string currentLevelName = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>().GetCurrentLevel();
		Application.LoadLevel(currentLevelName);
		
	}
	
	private void ReturnToMainMenu() {
		
		Application.LoadLevel("TitleScreen");
		
	}
	
	private void ExitGame() {
		Application.Quit();
	}
	
	
}
