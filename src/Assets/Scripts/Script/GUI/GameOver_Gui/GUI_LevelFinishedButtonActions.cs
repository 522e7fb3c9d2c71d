/*
 * Handles the level-complete buttons: index 0 loads the scene that follows the current level, and
 * other indices do nothing.
 */
using UnityEngine;

public class GUI_LevelFinishedButtonActions : MonoBehaviour {
	private const int CONTINUE = 0;
	
	private Game_Manager gameManager;
	
	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>();
	}
	
	public void ButtonAction(int actionIndex) {
		
		switch(actionIndex) {
			
			case CONTINUE:
					ContinueGame();
					break;
			
			default:
			break;
			
		}
	}
	
	private void ContinueGame() {
		Application.LoadLevel(GetNextScene());
	}
	
	private string GetNextScene() {
		string currentLevel = gameManager.GetCurrentLevel();
		
		// City leads to Scene3, Mountains to Scene5 and Ocean to Scene7; any other level name
		// falls back to City.
		switch(currentLevel)
		{
			case "City":
				return "Scene3";
			case "Mountains":
				return "Scene5";
			case "Ocean":
				return "Scene7";
			default:
				return "City";
		}
	}

}
