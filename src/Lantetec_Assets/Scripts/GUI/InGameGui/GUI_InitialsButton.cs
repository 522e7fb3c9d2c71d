/*
 * Submits the typed initials when clicked.
 */
using UnityEngine;

public class GUI_InitialsButton : GUI_ButtonInterface {
	
	public GUI_InitialsEntry initialsGUI;
	
	public override void OnClick ()
	{
		initialsGUI.SubmitInitials();
	}

}
