using UnityEngine;

public class ResolutionApplyButton : GUI_ButtonInterface {

	private UIPopupList popupList;
	private ControlsResolutionPopup resolutionControls;
	
	void Start () {
		popupList = LorraLix.GetParentTransform(transform).GetComponentInChildren<UIPopupList>();
		resolutionControls = LorraLix.GetParentTransform(transform).GetComponentInChildren<ControlsResolutionPopup>();
	}
	
	public override void OnClick(){
		resolutionControls.ApplyChanges();
	}
}
