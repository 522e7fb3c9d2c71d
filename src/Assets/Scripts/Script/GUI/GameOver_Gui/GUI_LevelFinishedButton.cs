/*
 * Sends a click's actionIndex to the assigned GUI_LevelFinishedButtonActions.
 */
using UnityEngine;

public class GUI_LevelFinishedButton : GUI_ButtonInterface {
	public int actionIndex = 0;
	
	public GUI_LevelFinishedButtonActions buttonActions;
	

	
	public override void OnClick()
	{
		buttonActions.ButtonAction(actionIndex);
	}
}
