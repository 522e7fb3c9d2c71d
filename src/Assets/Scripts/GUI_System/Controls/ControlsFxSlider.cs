/*
 * Keeps the FxVolume preference in step with the slider found under the parent object, and writes
 * 1.0 on first use.
 */
using UnityEngine;
using System.Collections;

public class ControlsFxSlider : MonoBehaviour {

	private UISlider fxSlider;
	private bool isVolumeChanged;
	private bool isUpdatingVolume;
	
	void Awake(){
		fxSlider = WillUtils.GetParentTransform(transform).GetComponentInChildren<UISlider>();
	}
	
	void Start () {
		InitializeFxSlider();
	}
	
	void Update () {
		// Saving is delayed. A single coroutine waits one second and then stores the slider's
		// value at that moment, so changes made during the wait need no second write.
		if(isVolumeChanged){
			isVolumeChanged = false;
			if(!isUpdatingVolume){
				StartCoroutine(WriteNewVolume());
			}
		}
	}
	
	private void InitializeFxSlider(){
		float fxVolume;
		
		if(!PlayerPrefs.HasKey("FxVolume")){
			PlayerPrefs.SetFloat("FxVolume", 1.0f);
			fxVolume = 1.0f;
		}
		else{	
			fxVolume = PlayerPrefs.GetFloat("FxVolume");
		}
		
		fxSlider.sliderValue = fxVolume;		
	}
	
	private void OnSliderChange(){
		isVolumeChanged = true;
	}	
	
	private IEnumerator WriteNewVolume(){
		
		isUpdatingVolume = true;
		yield return new WaitForSeconds(1.0f);
		PlayerPrefs.SetFloat("FxVolume", fxSlider.sliderValue);
		isUpdatingVolume = false;
	}
}
