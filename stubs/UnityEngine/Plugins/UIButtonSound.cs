// Stand-in for NGUI's UIButtonSound (a Unity GUI plug-in's button click sound): holds the clip, pitch and volume the menus play.
using UnityEngine;

public class UIButtonSound : MonoBehaviour {
	public AudioClip audioClip;
	public float pitch = 1f;
	public float volume = 1f;
}
