// Stands in for the Unity engine: Behaviour, a component that can be enabled and disabled.

namespace UnityEngine;

public class Behaviour : Component {
	bool enabledValue = true;

	public bool enabled {
		get { return enabledValue; }
		set {
			if (enabledValue == value) return;
			enabledValue = value;
			MonoBehaviour mb = this as MonoBehaviour;
			if (mb != null) Engine.RefreshLive(mb);
		}
	}

	internal override void CopiedFrom(Component original) { enabledValue = ((Behaviour)original).enabledValue; }
}
