/*
 * Lets a gamepad walk a menu. The vertical axes move selectedIndex through buttonArray with
 * wraparound, and the chosen button is pushed to UICamera.selectedObject. OK or Pause plays that
 * button's sound and calls its OnClick. All of this pauses while the selected object is in
 * ignoreArray.
 */
using UnityEngine;

public class GUI_MenuController : MonoBehaviour {

	public AudioClip moveSound;
	public GameObject[] buttonArray;
	public GameObject[] ignoreArray;

	public float moveVolume = 1.0f;
	public float selectVolume = 1.0f;
	
	private const int DIRECTION_DOWN = 0;
	private const int DIRECTION_UP = 1;
	
	/// <summary>
	/// 99 means nothing is selected yet; the first move from it always lands on 0.
	/// </summary>
	private int selectedIndex = 99;
	private bool isHoldingUp;
	private bool isHoldingDown;

	void Update () {
		
		if(IgnoreGamePadInput()) return;

		CheckGamepadInput();
		HighlightButtons();
		SetInitialButton();
	}
	
	/// <summary>
	/// IsPressedDown and IsPressedUp set their hold flags as a side effect. A held stick therefore
	/// moves the selection once and then waits for release, and OK and Pause are not read while it
	/// is held.
	/// </summary>
	private void CheckGamepadInput(){
	
		// Ignore new button input if already pressed
		if (isHoldingDown && IsPressedDown()) return;
        if (isHoldingUp && IsPressedUp()) return;
		
		// Process new button input
		if(IsPressedDown()){
			audio.PlayOneShot(moveSound, moveVolume);
			selectedIndex = MenuSelection(DIRECTION_DOWN);
		}
		if(IsPressedUp()){
			audio.PlayOneShot(moveSound, moveVolume);
			selectedIndex = MenuSelection(DIRECTION_UP);
		}
		if(cInput.GetButtonDown("OK") || cInput.GetButtonDown("Pause")){
			HandleSelection();
		}
	}
	
	private int MenuSelection(int direction){
	
		if(selectedIndex == 99){
			return 0;
		}
	
		if(direction == DIRECTION_UP){
			// With 4 buttons, up from 0 gives 3 and down from 3 gives 0.
			return selectedIndex == 0 ? buttonArray.Length-1 : selectedIndex-1;
		}
		if(direction == DIRECTION_DOWN){
			return selectedIndex == buttonArray.Length-1 ? 0 : selectedIndex+1;
		}
		
		return 0;
	}
	
	private bool IsPressedUp(){
		
		isHoldingUp = true;
		
		if(cInput.GetAxis("VerticalFiring") > 0.0f){
			return true;
		}
		if(cInput.GetAxis("VerticalMovement") > 0.0f){
			return true;
		}
		
		isHoldingUp = false;
		return false;
	}
	
	private bool IsPressedDown(){	
		
		isHoldingDown = true;	
		
		if(cInput.GetAxis("VerticalFiring") < 0.0f){
			return true;
		}
		if(cInput.GetAxis("VerticalMovement") < 0.0f){
			return true;
		}
		
		isHoldingDown = false;
		return false;
	}
	
	private void HandleSelection(){
	
		if(selectedIndex == 99){
			return;
		}
		
		UIButtonSound buttonSound = buttonArray[selectedIndex].GetComponent<UIButtonSound>();
		// The pitch stays set on this AudioSource, so later move sounds play at it too.
		audio.pitch = buttonSound.pitch;
		audio.PlayOneShot(buttonSound.audioClip, buttonSound.volume);
		
		GUI_ButtonInterface guiButton = buttonArray[selectedIndex].GetComponent<GUI_ButtonInterface>();
		guiButton.OnClick();
	}
	
	private void HighlightButtons(){
	
		if(selectedIndex == 99){
			return;
		}
		
		GameObject selectedButton = buttonArray[selectedIndex];
		UICamera.selectedObject = selectedButton.gameObject;
	}
	
	public void SetIndexSelected(int buttonIndex){
		
		if(buttonArray[buttonIndex].gameObject != null){
			UICamera.selectedObject = this.buttonArray[buttonIndex].gameObject;
			selectedIndex = buttonIndex;
		}
	}
	
	private void SetInitialButton(){	
		// When a gamepad is present and focus sits outside buttonArray, the selection jumps to the
		// first button.
		if(IsOutsideButtonSelected() && WillUtils.IsGamepadPresent()){
			UICamera.selectedObject = buttonArray[0].gameObject;
			selectedIndex = 0;
		}
	}
	
	private bool IsOutsideButtonSelected(){
		
		GameObject selectedObject = UICamera.selectedObject;
		
		foreach (GameObject but in buttonArray) {
			if(selectedObject == but){
				return false;
			}
		}
		return true;
	}
	
	private bool IgnoreGamePadInput(){
		
		foreach (GameObject but in ignoreArray) {
			if(UICamera.selectedObject == but){
				return true;
			}
		}
		
		return false;
	}
}
