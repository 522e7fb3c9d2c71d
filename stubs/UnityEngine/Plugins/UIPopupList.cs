// Stand-in for NGUI's UIPopupList (a Unity GUI plug-in's drop-down list): items and selection; a change of selection sends
// "OnSelectionChange" with it (see UIValueWidget).
using System.Collections.Generic;

public class UIPopupList : UIValueWidget {
	public List<string> items = new List<string>();

	private string selected;

	public string selection {
		get { return selected; }
		set {
			if (value == selected) return;
			selected = value;
			Notify("OnSelectionChange", value);
		}
	}
}
