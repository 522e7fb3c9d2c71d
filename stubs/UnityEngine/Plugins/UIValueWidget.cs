// Stand-in for what NGUI's value widgets (UISlider, UICheckbox, UIPopupList) share: a change of value sends their message
// with the new value to eventReceiver (their own GameObject when unset), once the widget is live in the scene (after its Awake).
using UnityEngine;

public abstract class UIValueWidget : MonoBehaviour {
	public GameObject eventReceiver;

	private bool awake;

	void Awake() {
		awake = true;
	}

	protected void Notify(string message, object value) {
		if (awake) (eventReceiver != null ? eventReceiver : gameObject).SendMessage(message, value);
	}
}
