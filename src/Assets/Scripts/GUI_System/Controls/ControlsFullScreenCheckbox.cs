/*
 * Sets the checkbox to the current full-screen state once, in Start.
 */
using UnityEngine;

public class ControlsFullScreenCheckbox : MonoBehaviour {

	public UICheckbox checkBox;

	void Start () {
		checkBox.isChecked = Screen.fullScreen;
	}
}
