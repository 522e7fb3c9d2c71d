/*
 * Shared base for scripted dialogue scenes. A subclass calls SetupCharacterLocations first, then
 * chains WriteText, SlideInCharacter, SlideOutCharacter and ClearText inside its own coroutine,
 * waiting out the time that WriteText returns. Text is typed into a TextMesh one character at a
 * time, with a click sound. Character sprites slide between their recorded start positions and
 * offsets through iTween. Music goes to an object tagged MusicPlayer at start; LoadNextLevel fades
 * out, resets the music volume and switches levels.
 */
using UnityEngine;
using System.Collections;

public abstract class Cutscene : MonoBehaviour {

	public GameObject[] textFields;
	public GameObject[] backgrounds;
	public GameObject[] characterImages;
	public FadePlaneBehavior fadePlane;
	public AudioClip[] sceneMusic;
	public AudioClip clickSound;
	
	/// <summary>
	/// Filled by SetupCharacterLocations. SlideInCharacter indexes it, so it stays null and throws
	/// until that method has run.
	/// </summary>
	private Vector3[] characterStartingLocations;
	protected static int DIRECTION_LEFT = 0;
	protected static int DIRECTION_RIGHT = 1;
	/// <summary>
	/// Counts typed characters across every DrawText call on this instance, so the click cadence
	/// carries on from one line to the next instead of restarting.
	/// </summary>
	private int typeTicker = 0;
	
	/// <summary>
	/// Returns an estimate of typing time with a 10% margin: 40 characters at 0.03 s gives
	/// 40*0.03*1.1 = 1.32 s. The typing coroutine is not awaited, so callers wait on this value.
	/// </summary>
	public float WriteText(int textFieldNumber, string newText, float characterInterval){
		StartCoroutine(DrawText(textFieldNumber, newText, characterInterval));
		return newText.ToCharArray().Length*characterInterval*1.1f;
	}
	
	/// <summary>
	/// Adds a newline after every line, including the last. Those newline characters are also typed
	/// with a delay each and count toward the returned duration.
	/// </summary>
	public float WriteText(int textFieldNumber, string[] textArray, float characterInterval){
		string tempString = string.Empty;
		foreach(string thisString in textArray){
			tempString += thisString + System.Environment.NewLine;
		}
		
		StartCoroutine(DrawText(textFieldNumber, tempString, characterInterval));
		return tempString.ToCharArray().Length*characterInterval*1.1f;
	}
	
	/// <summary>
	/// Assigns the growing prefix to the TextMesh on each step, so the field shows the text being
	/// typed out.
	/// </summary>
	private IEnumerator DrawText(int textFieldNumber, string thisString, float speed){
		TextMesh thisMesh = textFields[textFieldNumber].GetComponent<TextMesh>();
		string bigString = string.Empty;
		
		foreach(char thisCharacter in thisString){
			bigString += thisCharacter;
			thisMesh.text = bigString;
			
			// Clicks only on non-space characters whose shared ticker value is a multiple of
			// three. Spaces still advance the ticker.
			if(!thisCharacter.ToString().Equals(" ") && typeTicker%3 == 0)
				audio.PlayOneShot(clickSound, 0.3f);
			
			yield return new WaitForSeconds(speed);
			typeTicker++;
		}
	}

	public void DisableAllCharacters(){
		foreach(GameObject thisObject in characterImages)
			thisObject.SetActive(false);
	}
	
	/// <summary>
	/// From DIRECTION_LEFT the sprite is placed moveDistance toward +x of its recorded start,
	/// otherwise toward -x. It is then activated and tweened back to the start over the given time.
	/// Example: start x 3, distance 25, left gives x 28 before the tween.
	/// </summary>
	public void SlideInCharacter(int characterNumber, int originDirection, float moveDistance, float time){
		Transform characterTransform = characterImages[characterNumber].transform;
		Vector3 moveLocation = characterStartingLocations[characterNumber];
		
		if(originDirection == DIRECTION_LEFT)
			characterTransform.position = new Vector3(moveLocation.x + moveDistance, moveLocation.y, moveLocation.z);
		else 
			characterTransform.position = new Vector3(moveLocation.x - moveDistance, moveLocation.y, moveLocation.z);
		
		characterTransform.gameObject.SetActive(true);
		
		iTween.MoveTo(characterTransform.gameObject, moveLocation, time);
	}

	/// <summary>
	/// Offsets from the current position, not the recorded start, using the same sign rule as
	/// SlideInCharacter, so DIRECTION_LEFT moves toward +x. The sprite is left active.
	/// </summary>
	public void SlideOutCharacter(int characterNumber, int originDirection, float moveDistance, float time){
		Transform characterTransform = characterImages[characterNumber].transform;
		Vector3 moveLocation;
		
		if(originDirection == DIRECTION_LEFT)
			moveLocation = new Vector3(characterTransform.position.x + moveDistance, characterTransform.position.y, characterTransform.position.z);
		else 
			moveLocation = new Vector3(characterTransform.position.x - moveDistance, characterTransform.position.y, characterTransform.position.z);
		
		iTween.MoveTo(characterTransform.gameObject, moveLocation, time);
	}
	
	public void ClearText(){
		foreach(GameObject thisObject in textFields){
			TextMesh thisMesh = thisObject.GetComponent<TextMesh>();
			thisMesh.text = string.Empty;
		}
	}
	
	/// <summary>
	/// Each character image's scene position becomes the spot that SlideInCharacter always tweens
	/// back to.
	/// </summary>
	protected void SetupCharacterLocations(){
		characterStartingLocations = new Vector3[characterImages.Length];
		for(int i=0; i<characterImages.Length; i++)
			characterStartingLocations[i] = characterImages[i].transform.position;
	}
	
	protected void StartMusic(){
		// With no object tagged MusicPlayer, the music is left unchanged.
		if(GameObject.FindGameObjectsWithTag("MusicPlayer").Length > 0){
			Music_Player musicPlayer = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<Music_Player>();
			// Passes half of the global listener volume, then hands over this scene's clips.
			musicPlayer.SetMusicVolume(AudioListener.volume*0.5f);
			musicPlayer.SetNewTracks(sceneMusic);
		}
	}
	
	protected void StopMusic(){
		if(GameObject.FindGameObjectsWithTag("MusicPlayer").Length > 0){
			Music_Player musicPlayer = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<Music_Player>();
			// Reads the saved MusicVolume preference; PlayerPrefs.GetFloat yields 0 when the key
			// was never saved.
			musicPlayer.SetMusicVolume(PlayerPrefs.GetFloat("MusicVolume"));
		}
	}
	
	/// <summary>
	/// Order matters: fade, wait the same two seconds, restore the volume, then load.
	/// </summary>
	protected IEnumerator LoadNextLevel(string levelName){
		float fadeOutTime = 2f;
		fadePlane.FadeOut(fadeOutTime);
		
		yield return new WaitForSeconds(fadeOutTime);
		
		StopMusic();
		Application.LoadLevel(levelName);
	}
	
	protected bool IsSkipButton(){
		
		// Any of three cInput actions, Escape, Return, Space or either mouse button counts.
		// GetKeyDown is true only on the frame a press begins.
		if(cInput.GetKeyDown("Mouse Fire") || cInput.GetKeyDown("OK") || cInput.GetKeyDown("Pause") || 
			Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space) ||
			Input.GetKeyDown(KeyCode.Mouse0) || Input.GetKeyDown(KeyCode.Mouse1))
			return true;
		
		return false;
	}

}
