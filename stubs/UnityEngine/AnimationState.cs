// Stands in for the Unity engine: AnimationState, one clip's settings in an Animation.

namespace UnityEngine;

public class AnimationState {
	public float speed = 1f;
}
