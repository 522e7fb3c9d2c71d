/*
 * Holds an action label reference; its Start does nothing.
 */
using UnityEngine;

public class ControlsMenuItem : MonoBehaviour {
	
	public UILabel actionLabel;

	void Start () {
		
	}
}
