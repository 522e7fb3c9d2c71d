// Stand-in for NGUI's UIPopupList (a Unity GUI plug-in's drop-down list): items and selection; a change of selection sends
// "OnSelectionChange" with it to eventReceiver (its own GameObject when unset), once the list is live in the scene (after its Awake).
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour {
	public GameObject eventReceiver;
	public List<string> items = new List<string>();

	private string selected;
	private bool awake;

	public string selection {
		get { return selected; }
		set {
			if (value == selected) return;
			selected = value;
			if (awake) (eventReceiver != null ? eventReceiver : gameObject).SendMessage("OnSelectionChange", value);
		}
	}

	void Awake() {
		awake = true;
	}
}
