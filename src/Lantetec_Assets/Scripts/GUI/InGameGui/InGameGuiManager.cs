/*
 * Drives the in-game HUD and its overlay panels each frame. It refreshes the score and upgrade
 * slider and reads game-over and level-finished state from Game_Manager. A game over goes to
 * initials entry when the score is a high score, and otherwise to the game-over panel. The Pause
 * button opens the pause panel, and while any overlay is up the GUI camera eases back toward
 * level. GUI_InitialsEntry and the pause menu call back into SetInitialsEntryComplete and
 * SetPaused.
 */
using UnityEngine;

public class InGameGuiManager : MonoBehaviour {
	public UILabel scoreLabel;
	public UILabel hiScoreLabel;
	public UISlider upgradeSlider;
	public UIPanel pauseMenuPanel;
	public UIPanel gameOverMenuPanel;
	public UIPanel levelFinishedMeuPanel;
	public UIPanel initialsEntryPanel;
	public UIPanel hiScorePanel;
	
	private Game_Manager gameManager;
	private ScoreManager scoreManager;

	private bool isGameOver = false;
	private bool isLevelFinished = false;
	private bool isPaused = false;
	
	private bool isHiScoreSet = false;
	private bool isSubmittingInitials = false;
	private bool isInitialsComplete = false;
	
	private bool isSkipPauseKey = false;
	private Camera guiCamera;
	
	private Transform guiCameraTransform;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>();
		scoreManager = gameManager.GetComponent<ScoreManager>();
		guiCamera = gameObject.GetComponentInChildren<Camera>();
		guiCameraTransform = guiCamera.transform;
	}
	
	// Update is called once per frame
	void Update () {
		UpdateComponents();
		// CheckGameOverMenu runs before CheckLevelOverMenu, so it sees the previous frame's
		// level-finished flag.
		CheckGameOverMenu();
		CheckLevelOverMenu();
		CheckSubmitInitials();
		CheckPauseMenu();
		ResetCamera();
	}
	
	private void UpdateComponents() {
		scoreLabel.text = string.Format("{0:n0}",gameManager.getScore());
		upgradeSlider.sliderValue = gameManager.GetUpgradeProgress();
		ShowHiScore();	
	}
	
	private void CheckPauseMenu() {	
		
		// After an unpause, one Update skips the pause check so that a Pause press in that frame
		// does not reopen the menu.
		if(isSkipPauseKey) {
			isSkipPauseKey = false;
			return;
		}
		
		if(cInput.GetButtonDown("Pause") && 
			!isGameOver &! isLevelFinished && !isPaused) {
				SetPaused(true);
				pauseMenuPanel.gameObject.SetActive(true);
		}
	}
	
	private void CheckGameOverMenu() {
		
		isGameOver = gameManager.IsGameOver();
		
		if(isGameOver && !isSubmittingInitials && !isLevelFinished) {
			
			
			// The initials branch runs only once; after SetInitialsEntryComplete, the next
			// game-over frame shows the game-over panel.
			if(scoreManager.IsHighScore(gameManager.getScore()) && !isInitialsComplete) {
				
				isSubmittingInitials = true;
			} else {
				pauseMenuPanel.gameObject.SetActive(false);
				gameOverMenuPanel.gameObject.SetActive(true);
			}
		}

	}
	
	private void CheckLevelOverMenu() {
		isLevelFinished = gameManager.IsLevelFinished();
		
		if(isLevelFinished) {
			levelFinishedMeuPanel.gameObject.SetActive(true);
		}
	}
	
	private void ShowHiScore() {
		if(isHiScoreSet) { return; }
		
		// Only level number 3 shows the high score, and other levels hide its panel; this runs
		// once.
		if(gameManager.GetCurrentLevelNumber() == 3) {
			hiScoreLabel.text = string.Format("{0:n0}",gameManager.GetHiScore());
		} else {
			hiScorePanel.gameObject.SetActive(false);
		}
		
		isHiScoreSet = true;
	}
	
	
	private void CheckSubmitInitials() {
		if(isSubmittingInitials) {
			pauseMenuPanel.gameObject.SetActive(false);
			initialsEntryPanel.gameObject.SetActive(true);
		}
	}
	
	public void SetInitialsEntryComplete() {
		isSubmittingInitials = false;
		isInitialsComplete = true;
	}
	
	
	private void ResetCamera() {
		if(isGameOver || isLevelFinished || isPaused || isSubmittingInitials) {
			
			float thisFloatX = 0;
			float thisFloatY = 0;
			float thisFloatZ = 0;
			
			float angle = 2f;
			float speed = .1f;
			
			float xAxis = guiCameraTransform.rotation.eulerAngles.x;
			float yAxis = guiCameraTransform.rotation.eulerAngles.y;
			float zAxis = guiCameraTransform.rotation.eulerAngles.z;
			
			
			// Each axis within 2 degrees of zero moves 0.01 degree per frame toward zero. For
			// example, y at 1.5 takes about 150 frames to settle below 0.005. Angles farther out
			// are left alone.
			if(yAxis < angle && yAxis > .005f) {
				thisFloatY = -.05f * speed * 2;
			} else if(yAxis > 360f - angle && yAxis < 359.995f) {
				thisFloatY = .05f * speed * 2;
			}
			
			if(xAxis < angle && xAxis > .005f) {
				thisFloatX = -.05f * speed * 2;
			} else if(xAxis > 360f - angle && xAxis < 359.995f) {
				thisFloatX = .05f * speed * 2;
			}
			
			if(zAxis < angle && zAxis > .005f) {
				thisFloatZ = -.05f * speed * 2;
			} else if(zAxis > 360f - angle && zAxis < 359.995f) {
				thisFloatZ = .05f * speed * 2;
			}
			
			guiCameraTransform.Rotate(
				new Vector3(thisFloatX,
							thisFloatY,
							thisFloatZ));
			
		}
	}
	
	public void SetPaused(bool thisBool) {
		if(thisBool) {
			gameManager.GetGameTime().SetPaused(true);
			
			//Must be set after GetGameTime().SetPaused()
			isPaused = true;
		} else {
			gameManager.GetGameTime().SetPaused(false);
			isPaused = false;
			isSkipPauseKey = true;
		}
	}
}
