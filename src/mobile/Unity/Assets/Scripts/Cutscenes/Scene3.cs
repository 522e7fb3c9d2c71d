/*
 * Plays the third story cutscene, where character 1 speaks first and its name card goes to text
 * field 1. The rest follows the shared pattern: the first Update starts ExecuteScene once, and
 * each speaker slides in, types, waits typing time plus two seconds, then slides out while the
 * text is cleared. It ends by loading Scene4, and a skip input loads Mountains.
 */
using UnityEngine;
using System.Collections;

public class Scene3 : Cutscene {

	private bool isStarted = false;
	/// <summary>
	/// Skip target; it differs from nextSceneName, so skipping bypasses Scene4.
	/// </summary>
	private string nextLevelName = "Mountains";
	private string nextSceneName = "Scene4";
	
	private void Start(){
		
		// Positions must be recorded before ExecuteScene slides anyone, which happens from the
		// first Update onward.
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
		string[] char1Name = new string[]{"General Leafchewer", "Slothonia National Guard"};
		
		//Speech
		string[] speech1 = new string[]{"\"Treewalker, I need a","report on the situation","on Sloth Jupiter\""};
		string[] speech2 = new string[]{"\"The capital city was","under attack from Possum","robot ships sir.\""};
		string[] speech3 = new string[]{"\"I was able to","eliminate the threat.", "The situation is stable.\""};
		string[] speech4 = new string[]{"\"That's good news,","but I'm afraid we have","a new development.\""};
		string[] speech5 = new string[]{"\"Possum forces are","amassing on the ice","moon of Sloth Saturn.\""};
		string[] speech6 = new string[]{"\"We suspect that they","are planning to invade our","base on the planet.  That","facility houses our precious","leaf reserves.  We cannot","lose it.\""};
		string[] speech7 = new string[]{"\"I need you to repel", "this threat and save the","base.  Are you up to the","challenge?\""};
		
		string[] speech8 = new string[]{"\"Yes sir!  We'll take", "the space interstate", "to the base right away.","The leaf reserves will","be saved.\""};
		string[] speech9 = new string[]{"\"Treewalker out.\""};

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

		// Character 0 answers from field 0 with a 10-unit entrance.
		SlideInCharacter(0, DIRECTION_LEFT, 10f, 6f);
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(WriteText(0, speech2, textSpeed)+2f);
		yield return new WaitForSeconds(WriteText(0, speech3, textSpeed)+2f);
		SlideOutCharacter(0, DIRECTION_LEFT, 25, 6f);
		ClearText();
		
		//Second dialogue sequence
		SlideInCharacter(1, DIRECTION_RIGHT, 10, 6f);
		// Typing starts one second into the slide.
		yield return new WaitForSeconds(1f);
		// Four lines in a row, each waiting its own typing estimate plus two seconds.
		yield return new WaitForSeconds(WriteText(1, speech4, textSpeed)+2f);	
		yield return new WaitForSeconds(WriteText(1, speech5, textSpeed)+2f);		
		yield return new WaitForSeconds(WriteText(1, speech6, textSpeed)+2f);		
		yield return new WaitForSeconds(WriteText(1, speech7, textSpeed)+2f);		
		SlideOutCharacter(1, DIRECTION_RIGHT, 25, 6f);
		ClearText();
		
		// Character 0 closes the scene and is never slid out.
		SlideInCharacter(0, DIRECTION_LEFT, 10f, 6f);
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(WriteText(0, speech8, textSpeed)+2f);	
		yield return new WaitForSeconds(WriteText(0, speech9, textSpeed)+2f);	
		
		// After two more seconds, LoadNextLevel fades out and loads Scene4.
		yield return new WaitForSeconds(2f);
		StartCoroutine(LoadNextLevel(nextSceneName));
	}
}
