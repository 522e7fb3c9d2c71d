// Stand-in for NGUI's UICamera (a Unity GUI plug-in's input camera): only the static selectedObject, the selected widget's GameObject.
using UnityEngine;

public class UICamera : MonoBehaviour {
	public static GameObject selectedObject;
}
