// Stand-in for NGUI's UIButton (a Unity GUI plug-in's button): a marker component; a click is the message "OnClick" sent to its GameObject.
using UnityEngine;

public class UIButton : MonoBehaviour {
}
