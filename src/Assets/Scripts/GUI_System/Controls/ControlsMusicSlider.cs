/*
 * Binds the music volume to the slider found under the parent object, and writes 1.0 to
 * MusicVolume on first use.
 */
using UnityEngine;
using System.Collections;

public class ControlsMusicSlider : MonoBehaviour {
	
	private UISlider musicSlider;
	private Music_Player musicPlayer;
	private bool isVolumeChanged;
	private bool isUpdatingVolume;
	
	void Awake(){
		musicSlider = WillUtils.GetParentTransform(transform).GetComponentInChildren<UISlider>();
		musicPlayer = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<Music_Player>();
	}

	void Start () {
		InitializeMusicSlider();
	}
	
	void Update () {
		if(isVolumeChanged){
			// At most one save coroutine runs at a time. It stores the value present after its
			// one-second wait, so a drag ends in a single write.
			isVolumeChanged = false;
			if(!isUpdatingVolume){
				StartCoroutine(WriteNewVolume());
			}
		}
	}
	
	private void InitializeMusicSlider(){
		float musicVolume;
		
		if(!PlayerPrefs.HasKey("MusicVolume")){
			PlayerPrefs.SetFloat("MusicVolume", 1.0f);
			musicVolume = 1.0f;
		}
		else{	
			musicVolume = PlayerPrefs.GetFloat("MusicVolume");
		}
		
		musicSlider.sliderValue = musicVolume;		
	}
	
	private void OnSliderChange(){
		// The music player gets every change at once; only the PlayerPrefs write waits for
		// WriteNewVolume.
		isVolumeChanged = true;
		musicPlayer.SetMusicVolume(musicSlider.sliderValue);
	}
	
	private IEnumerator WriteNewVolume(){
		
		isUpdatingVolume = true;
		yield return new WaitForSeconds(1.0f);
		PlayerPrefs.SetFloat("MusicVolume", musicSlider.sliderValue);
		isUpdatingVolume = false;
	}
}
