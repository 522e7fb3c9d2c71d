/*
 * Mirrors the ShareData preference in a checkbox. Only a stored 1 checks it, and OnActivate writes
 * 1 or 0 back.
 */
using UnityEngine;

public class ControlsDataShare : MonoBehaviour {
	
	public UICheckbox checkBox;

	void Awake () {
		
		bool isChecked = PlayerPrefs.GetInt("ShareData") == 1 ? true : false;
		checkBox.isChecked = isChecked;
	}
	
	void OnActivate(){
		
		if(checkBox.isChecked){
			PlayerPrefs.SetInt("ShareData", 1);
		}
		else{
			PlayerPrefs.SetInt("ShareData", 0);
		}
	}
}
