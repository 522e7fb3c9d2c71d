/*
 * Lists every supported resolution as "width x height". The chosen size and the full-screen
 * checkbox are applied only when ApplyChanges is called, since OnSelectionChange does nothing.
 */
using UnityEngine;

public class ControlsResolutionPopup : MonoBehaviour {

	private UIPopupList popupList;
	public UICheckbox fullScreenCheckBox;
	
	private string textBridge = " x ";
	
	void Awake () {
		popupList = WillUtils.GetParentTransform(transform).GetComponentInChildren<UIPopupList>();
		PopulateList();
		SetInitialSelection();
	}
	
	private void PopulateList(){
		
		System.Collections.Generic.List<string> popupListItems = new System.Collections.Generic.List<string>();
		
		foreach (Resolution res in Screen.resolutions) {
			string resString = res.width + textBridge + res.height;
			popupListItems.Add(resString);
		}
		popupList.items = popupListItems;
	}
	
	private void SetInitialSelection(){
		
		// In full screen, this selects the entry equal to Screen.currentResolution, refresh rate
		// included. In a window it shows the window size, such as "1280 x 720", which may not be
		// in the list.
		if(Screen.fullScreen){
		
			foreach (Resolution res in Screen.resolutions) {
				if(res.Equals(Screen.currentResolution)){
					popupList.selection = res.width + textBridge + res.height;
				}
			}
		}
		else{
			popupList.selection = Screen.width + textBridge + Screen.height;
		}
	}
	
	private void OnSelectionChange(){}
	
	public void ApplyChanges(){
		if(IsResolutionChanged()){
			SetNewResolution();
		}
	}
	
	private bool IsResolutionChanged(){
		Resolution currentRes = Screen.currentResolution;
		string currentResString = currentRes.width + textBridge + currentRes.height;
		string selection = popupList.selection;
		
		// Change is judged by the text and the checkbox, so the same size at another refresh rate
		// counts as unchanged.
		if(currentResString.Equals(selection) && fullScreenCheckBox.isChecked == Screen.fullScreen){			
			return false;
		}	
		return true;
	}
	
	private void SetNewResolution(){	

		string selection = popupList.selection;
		bool fullScreenMode = fullScreenCheckBox.isChecked;
		
		foreach (Resolution res in Screen.resolutions) {
			string resString = res.width + textBridge + res.height;
			// Every entry with matching text calls SetResolution, so a size listed at several
			// refresh rates is set more than once.
			if(resString.Equals(selection)){
				Screen.SetResolution(res.width, res.height, fullScreenMode);	
			}
		}
	}
}
