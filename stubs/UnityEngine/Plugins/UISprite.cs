// Stand-in for NGUI's UISprite (a Unity GUI plug-in's image widget): holds its colour; draws nothing.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public Color color = Color.white;
}
