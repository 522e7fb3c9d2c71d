/*
 * Plays the first story cutscene. Start records character positions and starts the scene music.
 * The first Update launches ExecuteScene, and isStarted keeps it to one run. ExecuteScene fades
 * in, then alternates the two characters: each slides in, types its lines, waits the returned
 * typing time plus two seconds, then slides out while the text is cleared. At the end it loads
 * Scene2; a skip input on any frame loads City instead.
 */
using UnityEngine;
using System.Collections;

public class Scene1 : Cutscene {

	/// <summary>
	/// Set after the first Update so ExecuteScene starts only once. The skip check above it still
	/// runs on every frame.
	/// </summary>
	private bool isStarted = false;
	/// <summary>
	/// Level loaded on a skip press. nextSceneName is the level loaded when the scene plays to the
	/// end.
	/// </summary>
	private string nextLevelName = "City";
	private string nextSceneName = "Scene2";
	
	private void Start(){
		
		SetupCharacterLocations();
		StartMusic();
	}

	private void Update(){
		
		// Every frame with a skip press starts another LoadNextLevel, and ExecuteScene keeps
		// running meanwhile.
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
		
		// Seconds per typed character, passed to every WriteText call below.
		float textSpeed = 0.03f;
		
		//Character names
		string[] char1Name = new string[]{"Chief Sciencing Officer", "Dr Zutroy Tibor"};
		
		//Speech
		string[] speech1 = new string[]{"\"Colonel, our progress","on SECRET PROJECT X is","advancing as planned\""};
		string[] speech2 = new string[]{"\"My calculations suggest","that the death ray","laser will be completed","within three space", "fortnights\""};

		string[] speech3 = new string[]{"\"This is welcome news,","doctor.  With any luck we","will be able to destroy" , "the sloth home-world soon.\""};
		string[] speech4 = new string[]{"\"By the way, the reason my","face is jacked up is","because that jerk sloth","pilot Treewalker blew","up my fighter ship","a long time ago.\""};
		string[] speech5 = new string[]{"\"He is my sworn enemy.","I will see that Treewalker","and his homeworld are","destroyed!\""};
		
		string[] speech6 = new string[]{"\"Ok...","This is at least the fifth","time today that we've heard","you say that.","We get it.\""};
		string[] speech7 = new string[]{"\"You and this Treewalker","guy have a death feud.","Can we discuss another","topic please?\""};
		
		string[] speech8 = new string[]{"\"And don't forget, Doctor,","the price of failure","is very high.", "Do not fail me!\""};
		string[] speech9 = new string[]{"\"You mean....","another tail biting?!\""};
		string speech10 = "\"I will not fail you, sir!!\"";

		//Starting positions
		DisableAllCharacters();
		
		// Fades in and waits the same duration before the first character appears.
		float fadeTime = 2f;
		fadePlane.FadeIn(fadeTime);
		
		yield return new WaitForSeconds(fadeTime);
		
		//First dialogue sequence
		SlideInCharacter(0, DIRECTION_LEFT, 25, 6f);
		// The name card and the first lines go to text field 0, matching character 0. Each wait is
		// the typing estimate plus two seconds of reading time.
		yield return new WaitForSeconds(WriteText(0, char1Name, textSpeed)+2f);
		yield return new WaitForSeconds(WriteText(0, speech1, textSpeed)+2f);
		yield return new WaitForSeconds(WriteText(0, speech2, textSpeed)+2f);	
		// The slide-out tween starts and the text is cleared in the same frame, so the text
		// vanishes while the sprite is still moving.
		SlideOutCharacter(0, DIRECTION_LEFT, 25, 6f);
		ClearText();

		// Typing starts one second into this six-second slide.
		SlideInCharacter(1, DIRECTION_RIGHT, 10f, 6f);
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(WriteText(1, speech3, textSpeed)+2f);
		yield return new WaitForSeconds(WriteText(1, speech4, textSpeed)+2f);
		yield return new WaitForSeconds(WriteText(1, speech5, textSpeed)+2f);
		SlideOutCharacter(1, DIRECTION_RIGHT, 25, 6f);
		ClearText();
		
		//Second dialogue sequence
		SlideInCharacter(0, DIRECTION_LEFT, 10, 6f);
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(WriteText(0, speech6, textSpeed)+2f);	
		yield return new WaitForSeconds(WriteText(0, speech7, textSpeed)+2f);	
		SlideOutCharacter(0, DIRECTION_LEFT, 25, 6f);
		ClearText();
		
		SlideInCharacter(1, DIRECTION_RIGHT, 10f, 6f);
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(WriteText(1, speech8, textSpeed)+2f);	
		SlideOutCharacter(1, DIRECTION_RIGHT, 25, 6f);
		ClearText();
		
		SlideInCharacter(0, DIRECTION_LEFT, 10, 6f);
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(WriteText(0, speech9, textSpeed)+2f);
		// A plain string uses the overload that adds no trailing newline.
		yield return new WaitForSeconds(WriteText(0, speech10, textSpeed)+2f);
		
		// Character 0 stays on screen through the final pause and the fade-out to Scene2.
		yield return new WaitForSeconds(2f);
		StartCoroutine(LoadNextLevel(nextSceneName));
	}
}
