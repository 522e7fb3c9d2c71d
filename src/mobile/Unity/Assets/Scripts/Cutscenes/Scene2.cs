/*
 * Plays the second story cutscene with the same flow as the first. Start records positions and
 * starts music, and the first Update runs ExecuteScene once behind isStarted. The two characters
 * trade lines: each slides in, types into its own text field, waits the estimated typing time plus
 * two seconds, then slides out as the text is cleared. Finishing the scene and skipping it both
 * load City.
 */
using UnityEngine;
using System.Collections;

public class Scene2 : Cutscene {

	private bool isStarted = false;
	private string nextLevelName = "City";
	/// <summary>
	/// Equal to nextLevelName, so skipping and finishing lead to the same level.
	/// </summary>
	private string nextSceneName = "City";
	
	private void Start(){
		
		SetupCharacterLocations();
		StartMusic();
	}

	private void Update(){
		
		// Checked before the isStarted guard, so a skip press works on any frame, including during
		// the fade-in.
		if(IsSkipButton())
			StartCoroutine(LoadNextLevel(nextLevelName));
		
		if(isStarted)
			return;
		
		StartScene();
		isStarted = true;
	}

	public void StartScene(){
		StartCoroutine(ExecuteScene());
	}
	
	private IEnumerator ExecuteScene(){
		
		float textSpeed = 0.03f;
		
		//Character names
		string[] char1Name = new string[]{"Ace Fighter Pilot", "Julio Treewalker"};
		
		//Speech
		string[] speech1 = new string[]{"\"General Leafchewer, this","is Treewalker, do you","copy?\""};
		string[] speech2 = new string[]{"\"This is USS SlothTrek","transmitting to Slothonia.","Come in...\""};

		string[] speech3 = new string[]{"\"Treewalker!?  Thank the","great tree you","survived the battle!\""};
		string[] speech4 = new string[]{"\"After the Possums","annihilated our sloth","frigate fleet, I thought","you might have been","captured!\""};
		
		string[] speech5 = new string[]{"\"Negative sir, as soon as","the fighting broke out, I","ordered my squadron to","retreat.\""};
		string[] speech6 = new string[]{"\"Wait...what was that last","part?\""};
		
		string[] speech7 = new string[]{"\"No time to talk sir","we've received a distress","call from the planet", "Sloth Jupiter.\""};
		string[] speech8 = new string[]{"\"It appears that the","capital city is under","Possum attack.", "I'm headed to that", "sector now to assist.\""};
		string[] speech9 = new string[]{"\"I'll radio in once the","situation has been","stabilized\""};

		//Starting positions
		DisableAllCharacters();
		
		// The first character does not move until the two-second fade has finished.
		float fadeTime = 2f;
		fadePlane.FadeIn(fadeTime);
		
		yield return new WaitForSeconds(fadeTime);
		
		//First dialogue sequence
		SlideInCharacter(0, DIRECTION_LEFT, 25, 6f);
		yield return new WaitForSeconds(WriteText(0, char1Name, textSpeed)+2f);
		yield return new WaitForSeconds(WriteText(0, speech1, textSpeed)+2f);
		yield return new WaitForSeconds(WriteText(0, speech2, textSpeed)+2f);	
		SlideOutCharacter(0, DIRECTION_LEFT, 25, 6f);
		ClearText();

		SlideInCharacter(1, DIRECTION_RIGHT, 10f, 6f);
		// A one-second pause before typing, while the six-second slide is still under way.
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(WriteText(1, speech3, textSpeed)+2f);
		yield return new WaitForSeconds(WriteText(1, speech4, textSpeed)+2f);
		SlideOutCharacter(1, DIRECTION_RIGHT, 25, 6f);
		ClearText();
		
		SlideInCharacter(0, DIRECTION_LEFT, 10, 6f);
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(WriteText(0, speech5, textSpeed)+2f);	
		SlideOutCharacter(0, DIRECTION_LEFT, 25, 6f);
		ClearText();
		
		SlideInCharacter(1, DIRECTION_RIGHT, 10f, 6f);
		yield return new WaitForSeconds(1f);
		// A short line, so the wait here is mostly the fixed two seconds.
		yield return new WaitForSeconds(WriteText(1, speech6, textSpeed)+2f);	
		SlideOutCharacter(1, DIRECTION_RIGHT, 25, 6f);
		ClearText();
		
		// Final speaker: three lines in a row with no slide-out, so character 0 stays visible into
		// the fade.
		SlideInCharacter(0, DIRECTION_LEFT, 10, 6f);
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(WriteText(0, speech7, textSpeed)+2f);
		yield return new WaitForSeconds(WriteText(0, speech8, textSpeed)+2f);
		yield return new WaitForSeconds(WriteText(0, speech9, textSpeed)+2f);
		
		// Extra two-second pause before the two-second fade to City.
		yield return new WaitForSeconds(2f);
		StartCoroutine(LoadNextLevel(nextSceneName));
	}
}
