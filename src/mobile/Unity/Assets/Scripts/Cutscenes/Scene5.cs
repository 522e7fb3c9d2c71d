/*
 * Plays the fifth story cutscene, adding animated beats to the usual slide-and-type dialogue.
 * Partway through, WigOut walks character 1 through the wigPoints1 waypoints while ShakeLikeCrazy
 * jitters it around the last waypoint. Later ShakeAndSpin spins and jitters it again while
 * character 0 keeps talking. The scene ends by typing a line into field 1 and loading Scene6; a
 * skip input loads Ocean.
 */
using UnityEngine;
using System.Collections;

public class Scene5 : Cutscene {

	private bool isStarted = false;
	private string nextLevelName = "Ocean";
	private string nextSceneName = "Scene6";
	
	/// <summary>
	/// Waypoints for WigOut. The last one is also the center for both shake routines, so the array
	/// must not be empty.
	/// </summary>
	public Transform[] wigPoints1;
	/// <summary>
	/// Each wig step tweens for this long and waits the same time, so each move has run its course
	/// before the next starts.
	/// </summary>
	private float wigSpeed = 0.1f;
	/// <summary>
	/// Length of one shake step: 75 steps in ShakeLikeCrazy take 3.75 s, and 250 in ShakeAndSpin
	/// take 12.5 s.
	/// </summary>
	private float shakeTime = 0.05f;
	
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
		
		//Speech
		string[] speech1 = new string[]{"\"Colonel, I just received", "word from our assault","force outside Sloth","Saturn\""};
		string[] speech2 = new string[]{"\"It seems that", "Treewalker intervened", "and our entire platoon","has been wiped out\""};
		string[] speech3 = new string[]{"\"Argh!","At least tell me","that we were able to","destroy some of the", "sloth leaf reserves.\""};
		string[] speech4 = new string[]{"\"Well....no","The leaf reserves","are intact.\""};
		string[] speech5 = new string[]{"\"Arrrgggh!!!1!","I have such a mad", "right now!!\""};
		string[] speech6 = new string[]{"\"Arrrghh!!!\""};

		string[] speech7 = new string[]{"\"Sir, you're making","the possum pilots", "nervous\""};
		string speech8 = "\"What the...?!\"";
		string[] speech9 = new string[]{"\"What are you doing?\""};
		string[] speech10 = new string[]{"\"Whooop whoop whooop","whoop whoop\""};

		//Starting positions
		DisableAllCharacters();
		
		float fadeTime = 2f;
		fadePlane.FadeIn(fadeTime);
		
		yield return new WaitForSeconds(fadeTime);
		
		//First dialogue sequence
		SlideInCharacter(0, DIRECTION_LEFT, 25, 6f);
		yield return new WaitForSeconds(WriteText(0, speech1, textSpeed)+2f);
		yield return new WaitForSeconds(WriteText(0, speech2, textSpeed)+2f);	
		SlideOutCharacter(0, DIRECTION_LEFT, 25, 6f);
		ClearText();

		SlideInCharacter(1, DIRECTION_RIGHT, 10f, 6f);
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(WriteText(1, speech3, textSpeed)+2f);
		SlideOutCharacter(1, DIRECTION_RIGHT, 25, 6f);
		ClearText();
		
		SlideInCharacter(0, DIRECTION_LEFT, 10, 6f);
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(WriteText(0, speech4, textSpeed)+2f);	
		SlideOutCharacter(0, DIRECTION_LEFT, 25, 6f);
		ClearText();
		
		SlideInCharacter(1, DIRECTION_RIGHT, 10f, 6f);
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(WriteText(1, speech5, textSpeed)+2f);	
		// No extra two seconds, so the shaking begins as soon as this short line is typed.
		yield return new WaitForSeconds(WriteText(1, speech6, textSpeed));
		
		// Both routines drive character 1 at the same time.
		StartCoroutine(WigOut());
		StartCoroutine(ShakeLikeCrazy());
		// The main routine waits 3 s of the 3.75 s the shake takes, then starts the slide-out.
		yield return new WaitForSeconds(3f);
		
		SlideOutCharacter(1, DIRECTION_RIGHT, 25, 6f);
		ClearText();

		SlideInCharacter(0, DIRECTION_LEFT, 10, 6f);
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(WriteText(0, speech7, textSpeed)+2f);

		// Starts just after character 1 has begun sliding out, and keeps tweening it back around
		// the last wig point for 12.5 s while character 0 speaks.
		StartCoroutine(ShakeAndSpin());
		yield return new WaitForSeconds(WriteText(0, speech8, textSpeed)+2f);	
		yield return new WaitForSeconds(WriteText(0, speech9, textSpeed)+2f);
		
		// A quicker one-second exit for character 0.
		SlideOutCharacter(0, DIRECTION_LEFT, 25, 1f);
		ClearText();
		
		yield return new WaitForSeconds(1f);
		// Typed into field 1 with no slide-in, while ShakeAndSpin is still moving character 1,
		// roughly six seconds into its run.
		yield return new WaitForSeconds(WriteText(1, speech10, textSpeed));
		yield return new WaitForSeconds(2f);

		StartCoroutine(LoadNextLevel(nextSceneName));
	}
	
	private IEnumerator WigOut(){
		// Makes sure character 1 is visible before the first move, whatever its earlier state.
		characterImages[1].SetActive(true);
		foreach(Transform thisTransform in wigPoints1){
			iTween.MoveTo(characterImages[1], thisTransform.position, wigSpeed);
			yield return new WaitForSeconds(wigSpeed);
		}
	}
	
	private IEnumerator ShakeLikeCrazy(){
		
		// Jitter is centered on the last wig point, not the current position: each step picks x
		// and y within ±1.5 of it.
		Vector3 startingLocation = wigPoints1[wigPoints1.Length-1].position;
		for(int i=0;i<75;i++){
			float maxDistance = 1.5f;
			float randomX = (Random.Range(-maxDistance, maxDistance)) + startingLocation.x;
			float randomY = (Random.Range(-maxDistance, maxDistance)) + startingLocation.y;
			Vector3 newLocation = new Vector3(randomX, randomY, startingLocation.z);
			
			iTween.MoveTo(characterImages[1], newLocation, shakeTime);
			yield return new WaitForSeconds(shakeTime);
		}
	}
	
	private IEnumerator ShakeAndSpin(){
		Vector3 startingLocation = wigPoints1[wigPoints1.Length-1].position;
		// Each step adds a 180-degree turn about y and a jitter within ±0.5 of the last wig point.
		for(int i=0;i<250;i++){
			float maxDistance = 0.5f;
			float randomX = (Random.Range(-maxDistance, maxDistance)) + startingLocation.x;
			float randomY = (Random.Range(-maxDistance, maxDistance)) + startingLocation.y;
			Vector3 newLocation = new Vector3(randomX, randomY, startingLocation.z);
			
			iTween.RotateBy(characterImages[1], new Vector3(0, 180, 0), shakeTime);
			iTween.MoveTo(characterImages[1], newLocation, shakeTime);
			yield return new WaitForSeconds(shakeTime);
		}
	}
}
