/*
 * Sends a click's actionIndex to the assigned GUI_MainMenuButtonActions.
 */
using UnityEngine;

public class GUI_MainMenuButton : GUI_ButtonInterface {
	public int actionIndex = 0;
	
	public GUI_MainMenuButtonActions buttonActions;
	

	
	public override void OnClick()
	{
		buttonActions.ButtonAction(actionIndex);
	}
}
