/*
 * Forwards a click to the assigned GUI_GameOverMenuButtonActions, passing this button's
 * actionIndex as set in the inspector.
 */
using UnityEngine;

public class GUI_GameOverButton : GUI_ButtonInterface {
	public int actionIndex = 0;
	
	private const int RETRY = 0;
	private const int MAIN_MENU = 1;
	private const int EXIT = 2;
	
	private Game_Manager gameManager;
	
	public GUI_GameOverMenuButtonActions buttonActions;
	
	public override void OnClick()
	{
		buttonActions.ButtonAction(actionIndex);
	}
}
