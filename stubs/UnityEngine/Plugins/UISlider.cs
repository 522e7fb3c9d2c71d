// Stand-in for NGUI's UISlider (a Unity GUI plug-in's slider): sliderValue 0..1; a change sends "OnSliderChange" with the value
// to eventReceiver (its own GameObject when unset), once the slider is live in the scene (after its Awake).
using UnityEngine;

public class UISlider : MonoBehaviour {
	public GameObject eventReceiver;

	private float value = 1f;
	private bool awake;

	public float sliderValue {
		get { return value; }
		set {
			float v = Mathf.Clamp01(value);
			if (v == this.value) return;
			this.value = v;
			if (awake) (eventReceiver != null ? eventReceiver : gameObject).SendMessage("OnSliderChange", v);
		}
	}

	void Awake() {
		awake = true;
	}
}
