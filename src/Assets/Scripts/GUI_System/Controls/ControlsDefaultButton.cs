/*
 * A menu button whose click calls cInput.ResetInputs.
 */
using UnityEngine;

public class ControlsDefaultButton : GUI_ButtonInterface {

	void Start () {
	
	}
	
	public override void OnClick(){
		cInput.ResetInputs();
	}
}
