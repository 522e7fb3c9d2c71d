/*
 * Plays the fourth story cutscene. It starts like the others: one ExecuteScene run from the first
 * Update, character 1 first with a name card, then six-second slides with a one-second settle. Its
 * second half switches to two-second slides with zero waits for a fast back-and-forth, and it ends
 * with character 0 entering with no line. Both finishing and skipping load Mountains.
 */
using UnityEngine;
using System.Collections;

public class Scene4 : Cutscene {

	private bool isStarted = false;
	private string nextLevelName = "Mountains";
	/// <summary>
	/// Same as nextLevelName, so skipping and finishing both lead to Mountains.
	/// </summary>
	private string nextSceneName = "Mountains";
	
	private void Start(){
		
		SetupCharacterLocations();
		StartMusic();
	}

	private void Update(){
		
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
		string[] char1Name = new string[]{"Colonel Hisser", "Head of Experimental", "Death Ray Lasers"};
		
		//Speech
		string[] speech1 = new string[]{"\"Doctor, how long until","my death ray laser is","completed?\""};
		string[] speech2 = new string[]{"\"Well, about that sir...","We dispatched a team to", "Sloth Jupiter to recover", "key technology for the laser.\""};
		string[] speech3 = new string[]{"\"Unfortunately, our team","was intercepted by Treewalker","before this technology" , "was obtained.\""};
		string[] speech4 = new string[]{"\"As a result,","our progress has been", "delayed by half a fortnight.\""};
		string[] speech5 = new string[]{"\"Curses!!","Treewalker","has crossed me for the last", "time!\""};
		string[] speech6 = new string[]{"\"Continue working on the", "death ray laser.", "I'll begin preparing","a special gift for", "our dear Treewalker.\""};
		// A plain string, typed with no trailing newline.
		string speech7 = "\"A gift of DEATH!!\"";
		
		string[] speech8 = new string[]{"\"Hahaa haha haahah","haha haha hahaha.\""};
		string speech9 = "\"Oohh snap!\"";
		
		string[] speech10 = new string[]{"\".......","Um...I need to","leave.","You're blocking the", "door, sir.\""};
		string[] speech11 = new string[]{"\"Hahah ahaha..oh","Sorry.\""};

		//Starting positions
		DisableAllCharacters();
		
		float fadeTime = 2f;
		fadePlane.FadeIn(fadeTime);
		
		yield return new WaitForSeconds(fadeTime);
		
		//First dialogue sequence
		SlideInCharacter(1, DIRECTION_RIGHT, 25, 6f);
		yield return new WaitForSeconds(WriteText(1, char1Name, textSpeed)+2f);
		yield return new WaitForSeconds(WriteText(1, speech1, textSpeed)+2f);	
		SlideOutCharacter(1, DIRECTION_RIGHT, 25, 6f);
		ClearText();

		SlideInCharacter(0, DIRECTION_LEFT, 10f, 6f);
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(WriteText(0, speech2, textSpeed)+2f);
		yield return new WaitForSeconds(WriteText(0, speech3, textSpeed)+2f);
		yield return new WaitForSeconds(WriteText(0, speech4, textSpeed)+2f);
		SlideOutCharacter(0, DIRECTION_LEFT, 25, 6f);
		ClearText();
		
		//Second dialogue sequence
		SlideInCharacter(1, DIRECTION_RIGHT, 10, 6f);
		yield return new WaitForSeconds(1f);
		// Four lines in a row from character 1 before the fast exchange begins.
		yield return new WaitForSeconds(WriteText(1, speech5, textSpeed)+2f);	
		yield return new WaitForSeconds(WriteText(1, speech6, textSpeed)+2f);	
		yield return new WaitForSeconds(WriteText(1, speech7, textSpeed)+2f);
		yield return new WaitForSeconds(WriteText(1, speech8, textSpeed)+2f);	

		// From here on, tweens take two seconds instead of six.
		SlideOutCharacter(1, DIRECTION_RIGHT, 25, 2f);
		ClearText();

		SlideInCharacter(0, DIRECTION_LEFT, 10f, 2f);
		// A zero wait, so typing begins at once alongside the two-second slide.
		yield return new WaitForSeconds(0f);
		yield return new WaitForSeconds(WriteText(0, speech9, textSpeed)+2f);	
		SlideOutCharacter(0, DIRECTION_LEFT, 25, 2f);
		ClearText();
		
		SlideInCharacter(1, DIRECTION_RIGHT, 10, 2f);
		yield return new WaitForSeconds(0f);
		// speech8 is typed a second time for this exchange.
		yield return new WaitForSeconds(WriteText(1, speech8, textSpeed)+2f);	
		SlideOutCharacter(1, DIRECTION_RIGHT, 25, 2f);
		ClearText();

		SlideInCharacter(0, DIRECTION_LEFT, 10f, 2f);
		yield return new WaitForSeconds(0f);
		// A five-line speech, so this wait is longer than the short exchanges around it.
		yield return new WaitForSeconds(WriteText(0, speech10, textSpeed)+2f);	
		SlideOutCharacter(0, DIRECTION_LEFT, 25, 2f);
		ClearText();
		
		SlideInCharacter(1, DIRECTION_RIGHT, 10, 2f);
		yield return new WaitForSeconds(0f);
		yield return new WaitForSeconds(WriteText(1, speech11, textSpeed)+2f);
		SlideOutCharacter(1, DIRECTION_RIGHT, 25, 2f);
		ClearText();
		
		// Character 0 slides in with no text. The scene starts fading out two seconds later.
		SlideInCharacter(0, DIRECTION_LEFT, 10, 2f);
		yield return new WaitForSeconds(0f);
		// The zero wait adds nothing; this pause alone sets the gap before the fade.
		yield return new WaitForSeconds(2f);
		StartCoroutine(LoadNextLevel(nextSceneName));
	}
}
