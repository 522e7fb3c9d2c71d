// Stands in for the Unity engine: ParticleEmitter, the legacy particle component (no particles).

namespace UnityEngine;

public class ParticleEmitter : Component {
	public bool enabled = true;
	public bool emit = true;
	public void Emit(int count) { }
}
