// Stand-in for NGUI's UISlider (a Unity GUI plug-in's slider): sliderValue 0..1; a change sends "OnSliderChange" with the value
// (see UIValueWidget).
using UnityEngine;

public class UISlider : UIValueWidget {
	private float value = 1f;

	public float sliderValue {
		get { return value; }
		set {
			float v = Mathf.Clamp01(value);
			if (v == this.value) return;
			this.value = v;
			Notify("OnSliderChange", v);
		}
	}
}
