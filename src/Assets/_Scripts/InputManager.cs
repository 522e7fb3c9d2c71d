/*
 * Registers the cInput bindings on Start. Each action gets a joystick input first and a keyboard
 * or mouse input second, and four axes combine pairs of actions for moving and aiming.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		InitializeInput();
	}
	
	void InitializeInput () {
		cInput.allowDuplicates = true;
		cInput.SetKey("Move Left", "Joy1 Axis 1-", "A");
		cInput.SetKey("Move Right", "Joy1 Axis 1+", "D");
		cInput.SetAxis("HorizontalMovement", "Move Left", "Move Right");
		
		cInput.SetKey("Move Up", "Joy1 Axis 2-", "W");
		cInput.SetKey("Move Down", "Joy1 Axis 2+", "S");
		// Down is the negative action and Up the positive one, so this axis reads positive when
		// moving up; VerticalFiring uses the same order.
		cInput.SetAxis("VerticalMovement", "Move Down", "Move Up");
		
		cInput.SetKey("Fire Left", "Joy1 Axis 4-", "LeftArrow");
		cInput.SetKey("Fire Right", "Joy1 Axis 4+", "RightArrow");
		cInput.SetAxis("HorizontalFiring", "Fire Left", "Fire Right");
		
		cInput.SetKey("Fire Up", "Joy1 Axis 5-", "UpArrow");
		cInput.SetKey("Fire Down", "Joy1 Axis 5+", "DownArrow");
		cInput.SetAxis("VerticalFiring", "Fire Down", "Fire Up");
		
		
		cInput.SetKey("Pause", "Joystick1Button7", "Return");
		cInput.SetKey("OK", "Joystick1Button0", "Space");
		
		cInput.SetKey("Mouse Fire", "Mouse0", "Mouse1");
	}
}
