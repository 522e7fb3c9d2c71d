/*
 * Runs the high-score initials entry. Each frame it reads one typed character, mirrors the typed
 * string into the label, shows the score once and cycles the label's color. The label starts by
 * showing USA as a placeholder, and the first key or backspace replaces it. SubmitInitials stores
 * the score with the initials, or with USA when none were typed, tells InGameGuiManager that entry
 * is done and hides this panel.
 */
using UnityEngine;

public class GUI_InitialsEntry : MonoBehaviour {
	private int charLimit = 3;
	private string initialsString;
	
	public UILabel scoreLabel;
	
	public UILabel initialsLabel;
	
	private bool isScoreDisplayed = false;
	
	/// <summary>
	/// False while the label still shows its placeholder; the label follows initialsString only
	/// once this is true.
	/// </summary>
	private bool inputReceived = false;
	
	public UISprite backgroundSprite;
	private Color startingBackgroundColor;
	
	private ScoreManager scoreManager;
	
	private int colorIndex = 0;
	
	private float rotationTime = 0;
	
	private Color[] colorArray = {
		Color.red,
		Color.blue,
		Color.green,
		Color.yellow,
		Color.magenta
	};
	// Use this for initialization
	void Start () {
		scoreManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<ScoreManager>();
		startingBackgroundColor = backgroundSprite.color;
		
	}
	
	// Update is called once per frame
	void Update () {
		CheckKeyboardInput();
		UpdateString();
		DisplayScore();
		RotateInitialsColors();
	}
	
	private void CheckKeyboardInput() {
		if(Input.inputString.Equals(string.Empty)) { return; }
		
		string inputString = Input.inputString;
		// Only the first character typed this frame is used, in upper case.
		inputString = char.ToUpper(inputString.ToCharArray()[0]).ToString();
		
		if(inputString.Equals("\b")) {
			HandleBackspace();
		} else {
			if(!isInitialsFull() && !char.IsWhiteSpace(inputString[0])) {
				AddKeyedInitial(inputString.ToCharArray()[0]);
			}
		}
	}
	
	private bool isInitialsFull() {
		// The placeholder is three letters long but does not count as full, so typing can replace
		// it.
		if(initialsLabel.text.Equals("USA") && !inputReceived) { return false; }
		// Fullness is read from the label, which UpdateString syncs later in the same Update.
		if(initialsLabel.text.Length == charLimit) {
			return true;
		} else {
			return false;
		}
	}
	
	private void AddKeyedInitial(char thisChar) {
		if(initialsLabel.text.Equals("USA") && !inputReceived) {
			initialsString = string.Empty;
		}
		
		initialsString += thisChar;
		inputReceived = true;
	}
	
	private void UpdateString() {
		if(inputReceived) {
			initialsLabel.text = initialsString;
		}
	}
	
	private void HandleBackspace() {
		// Backspace on the placeholder clears it to an empty label instead of trimming a letter.
		if(initialsLabel.text.Equals("USA") && !inputReceived) {
			initialsString = string.Empty;
			inputReceived = true;
			return;
		} else {
			if(initialsString.Length == 0) { return; }
			initialsString = 
				WillUtils.TruncateString(initialsString,(initialsString.Length - 1));
		};
	}
	
	
	private void DisplayScore() {
		if(!isScoreDisplayed) {
			scoreLabel.text = WillUtils.ConvertFloatToCommaString(
					(GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>().getScore()));
			isScoreDisplayed = true;
		}
	}
	
	public void SubmitInitials() {
		if(
			initialsString == null ||
			initialsString.Equals(string.Empty)) {
				initialsString = "USA";
		}
		
		float score = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>().getScore();
		scoreManager.CommitScore(score,initialsString);
		
		InGameGuiManager gui = GameObject.FindGameObjectWithTag("InGameGUI").GetComponent<InGameGuiManager>();
		gui.SetInitialsEntryComplete();
		
		this.gameObject.SetActive(false);
	}
	
	private void RotateBackgroundColor() {
		float thisR = WillUtils.GetSineWaveFloat(7,.5f) + startingBackgroundColor.r;
		float thisG = WillUtils.GetSineWaveFloat(5,.6f) + startingBackgroundColor.g;
		float thisBlue = WillUtils.GetSineWaveFloat(10,.2f) + startingBackgroundColor.b;
		
		backgroundSprite.color = new Color(thisR,
									thisG,
									thisBlue);
	}
	
	private void RotateInitialsColors() {
		if(rotationTime < Time.time) {
			++colorIndex;
			// The color advances every 0.03 seconds and wraps after the five entries.
			rotationTime = Time.time + .03f;
		}
		if(colorIndex >= colorArray.Length) {
			colorIndex = 0;
		}
		
		initialsLabel.color = colorArray[colorIndex];
	}
}
