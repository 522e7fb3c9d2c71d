// Builds the EndScreen scene: EndBehavior with its music and the silence it hands the music player.
using UnityEngine;

public static class EndScene {

	public static void Build() {
		GameObject camera = Art.Camera();

		GameObject end = Art.Visual("TheEnd");
		Art.Audio(end);
		EndBehavior behavior = end.AddComponent<EndBehavior>();
		behavior.thisMusic = Art.Clip("EndMusic", 30f);
		behavior.silence = new AudioClip[] { Art.Clip("Silence", 60f) };
	}
}
