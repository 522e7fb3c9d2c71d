// Stand-in for NGUI's UICheckbox (a Unity GUI plug-in's checkbox): isChecked; a change sends "OnActivate" with the state
// (see UIValueWidget); "OnClick" toggles it.

public class UICheckbox : UIValueWidget {
	private bool state;

	public bool isChecked {
		get { return state; }
		set {
			if (value == state) return;
			state = value;
			Notify("OnActivate", value);
		}
	}

	private void OnClick() {
		isChecked = !isChecked;
	}
}
