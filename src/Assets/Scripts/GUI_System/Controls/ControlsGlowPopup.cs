/*
 * Offers three glow levels and stores the matching strength as GlowStrength. glowLevels and
 * floatLevels are parallel arrays, so index 1 pairs Medium with 3.0.
 */
using UnityEngine;

public class ControlsGlowPopup : MonoBehaviour {

	public UIPopupList popupList;

	private string[] glowLevels = new string[]{"Low", "Medium", "High"};
	private float[] floatLevels = new float[]{2.0f, 3.0f, 4.6f};

	void Awake () {
		PopulateList();
		SetInitialSelection();
	}
	
	private void PopulateList(){
		
		System.Collections.Generic.List<string> popupListItems = new System.Collections.Generic.List<string>();
		
		foreach(string s in glowLevels){
			popupListItems.Add(s);
		}
		
		popupList.items = popupListItems;
	}
	
	private void SetInitialSelection(){
		
		// These are exact float comparisons. A missing key reads as 0, which matches no level and
		// leaves the list's selection untouched.
		float glowStrength = PlayerPrefs.GetFloat("GlowStrength");
		
		if(glowStrength == floatLevels[0]){
			popupList.selection = glowLevels[0];
		}
		if(glowStrength == floatLevels[1]){
			popupList.selection = glowLevels[1];
		}
		if(glowStrength == floatLevels[2]){
			popupList.selection = glowLevels[2];
		}
	}
	
	private void OnSelectionChange(){
		int glowLevelIndex = GetSelectedGlowLevel();
		PlayerPrefs.SetFloat("GlowStrength", floatLevels[glowLevelIndex]);
	}
	
	private int GetSelectedGlowLevel(){
		for(int i = 0; i < glowLevels.Length; i++){
			if(glowLevels[i].Equals(popupList.selection)){
				return i;
			}
		}
		// A selection not found in glowLevels falls back to index 2, which stores 4.6.
		return 2;
	}
}
