/*
 * Base for buttons that GUI_MenuController triggers by calling OnClick.
 */
using UnityEngine;

public abstract class GUI_ButtonInterface : MonoBehaviour{

	public abstract void OnClick();

}
