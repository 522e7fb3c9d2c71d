// Stands in for the Unity engine: AudioClip (a name and a length, no samples).

namespace UnityEngine;

public class AudioClip : Object {
	readonly float lengthValue;

	public AudioClip(string name, float length) { this.name = name; lengthValue = length; }

	public float length { get { return lengthValue; } }
}
