/*
 * Lists five quality names whose positions are the QualitySettings level indices 0 to 4. It shows
 * the current level and applies a new choice as soon as the selection changes.
 */
using UnityEngine;

public class ControlsQualityPopup : MonoBehaviour {

	private UIPopupList popupList;
	private string[] qualityLevels = new string[]{"Low", "Low-Med", "Medium", "Med-High", "High"};		
	
	void Awake () {
		popupList = WillUtils.GetParentTransform(transform).GetComponentInChildren<UIPopupList>();
		PopulateList();
		SetInitialSelection();
	}
	
	private void PopulateList(){

		System.Collections.Generic.List<string> popupListItems = new System.Collections.Generic.List<string>();
		
		foreach(string s in qualityLevels){
			popupListItems.Add(s);
		}
		
		popupList.items = popupListItems;
	}
	
	private void SetInitialSelection(){
		
		int qualityIndex = QualitySettings.GetQualityLevel();
		
		// Levels 5 and up have no name here, so "Default" is shown, and that text is not among the
		// items.
		if(qualityIndex >= qualityLevels.Length){
			popupList.selection = "Default";
			return;
		}
		
		string selection = qualityLevels[qualityIndex];
		popupList.selection = selection;
	}

	private void OnSelectionChange(){
		int qualityLevelIndex = GetSelectedQualityLevel();
		QualitySettings.SetQualityLevel(qualityLevelIndex);
	}
	
	private int GetSelectedQualityLevel(){
		for(int i = 0; i < qualityLevels.Length; i++){
			if(qualityLevels[i].Equals(popupList.selection)){
				return i;
			}
		}
		// Unmatched text, including "Default", maps to level 4.
		return 4;
	}
}
