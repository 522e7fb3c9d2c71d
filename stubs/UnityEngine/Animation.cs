// Stands in for the Unity engine: Animation, the legacy animation component (clip speeds only, no animating).
using System.Collections.Generic;

namespace UnityEngine;

public class Animation : Behaviour {
	Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

	public AnimationState this[string name] {
		get {
			AnimationState s;
			if (!states.TryGetValue(name, out s)) { s = new AnimationState(); states[name] = s; }
			return s;
		}
	}

	internal override void CopiedFrom(Component original) {
		base.CopiedFrom(original);
		states = new Dictionary<string, AnimationState>();
		foreach (var pair in ((Animation)original).states) states[pair.Key] = new AnimationState { speed = pair.Value.speed };
	}
}
