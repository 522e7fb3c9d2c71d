// Stands in for the Unity engine: ParticleSystem (no particles: playing state only).

namespace UnityEngine;

public class ParticleSystem : Component {
	bool playing;

	public bool isPlaying { get { return playing && gameObject.activeInHierarchy; } }
	public void Play() { playing = true; }
	public void Stop() { playing = false; }
	public void Clear(bool withChildren = true) { }
	public void Simulate(float t, bool withChildren) { }
}
