// Stands in for the Unity engine: AudioSource (no audio: playing state and clip length only).

namespace UnityEngine;

public class AudioSource : Behaviour {
	public AudioClip clip;
	public float volume = 1f;
	public float pitch = 1f;
	public bool loop;
	bool playing;
	double startedAt;

	internal override void Activated() { if (enabled) Play(); } // Unity's default: play on awake

	public void Play() { playing = clip != null; startedAt = Engine.time; }
	public void Stop() { playing = false; }
	public void PlayOneShot(AudioClip clip) { }
	public void PlayOneShot(AudioClip clip, float volumeScale) { }

	public bool isPlaying {
		get {
			if (!playing || clip == null || !gameObject.activeInHierarchy) return false;
			if (!loop && Engine.time >= startedAt + clip.length) playing = false;
			return playing;
		}
	}
}
