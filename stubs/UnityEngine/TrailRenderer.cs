// Stands in for the Unity engine: TrailRenderer (no rendering).

namespace UnityEngine;

public class TrailRenderer : Renderer {
	public float time = 5f;
}
