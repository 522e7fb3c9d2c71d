/*
 * Caches the GUI_MenuController on this same object, so SetControllerEnabled activates or
 * deactivates this whole object.
 */
using UnityEngine;

public class GUI_MainMenuPanel : MonoBehaviour {

	private GUI_MenuController menuController;
	
	void Start () {
		menuController = gameObject.GetComponent<GUI_MenuController>();
	}
	
	private void SetControllerEnabled(bool thisBool){
		menuController.gameObject.SetActive(thisBool);
	}
}
