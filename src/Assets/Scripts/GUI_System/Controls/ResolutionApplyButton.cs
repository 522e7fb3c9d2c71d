/*
 * A menu button that, on click, calls ApplyChanges on the ControlsResolutionPopup found under the
 * same parent object.
 */
using UnityEngine;

public class ResolutionApplyButton : GUI_ButtonInterface {

	private UIPopupList popupList;
	private ControlsResolutionPopup resolutionControls;
	
	void Start () {
		popupList = WillUtils.GetParentTransform(transform).GetComponentInChildren<UIPopupList>();
		resolutionControls = WillUtils.GetParentTransform(transform).GetComponentInChildren<ControlsResolutionPopup>();
	}
	
	public override void OnClick(){
		resolutionControls.ApplyChanges();
	}
}
