/*
 * Sends a click's actionIndex to the assigned GUI_PauseMenuButtonActions.
 */
using UnityEngine;

public class GUI_PauseButton : GUI_ButtonInterface {
	public int actionIndex = 0;
	
	public GUI_PauseMenuButtonActions buttonActions;
	

	
	public override void OnClick()
	{
		buttonActions.ButtonAction(actionIndex);
	}
}
