// Stand-in for NGUI's UIPanel (a Unity GUI plug-in's widget container): a marker component; shown or hidden through its GameObject.
using UnityEngine;

public class UIPanel : MonoBehaviour {
}
