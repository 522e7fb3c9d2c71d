// Stand-in for NGUI's UICheckbox (a Unity GUI plug-in's checkbox): isChecked; a change sends "OnActivate" with the state to
// eventReceiver (its own GameObject when unset), once the checkbox is live in the scene (after its Awake); "OnClick" toggles it.
using UnityEngine;

public class UICheckbox : MonoBehaviour {
	public GameObject eventReceiver;

	private bool state;
	private bool awake;

	public bool isChecked {
		get { return state; }
		set {
			if (value == state) return;
			state = value;
			if (awake) (eventReceiver != null ? eventReceiver : gameObject).SendMessage("OnActivate", value);
		}
	}

	void Awake() {
		awake = true;
	}

	private void OnClick() {
		isChecked = !isChecked;
	}
}
