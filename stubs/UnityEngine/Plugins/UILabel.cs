// Stand-in for NGUI's UILabel (a Unity GUI plug-in's text widget): holds its text and colour; draws nothing.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
	public Color color = Color.white;
}
