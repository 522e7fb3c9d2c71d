/*
 * Shows one cInput binding on this button's label, using slot 1 when isPrimary and slot 2
 * otherwise. Clicking passes the same slot to cInput.ChangeKey.
 */
using UnityEngine;

public class ControlsButton : GUI_ButtonInterface {

	public string inputName;
	public bool isPrimary;
	
	private UILabel thisButtonLabel;
	private bool isInitialized;
	
	void Start () {
		
		thisButtonLabel = gameObject.GetComponentInChildren<UILabel>();
	}
	
	void Update () {
		
		// While isInitialized is false, the label is refreshed every frame.
		if(!isInitialized){
			InitializeButtons();
		}
	}
	
	public override void OnClick(){
		
		if(isPrimary){
			cInput.ChangeKey(inputName, 1);
		}
		else{	
			cInput.ChangeKey(inputName, 2);
		}
	}
	
	private void InitializeButtons(){
		
		string thisButtonBinding = isPrimary ? cInput.GetText(inputName, 1) : cInput.GetText(inputName, 2);
		
		// A binding of "None" leaves the label's current text in place.
		if(thisButtonBinding.Equals("None")){
			return;
		}	
		
		thisButtonLabel.text = thisButtonBinding;
	}
}
