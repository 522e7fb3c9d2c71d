// Builds the black fade plane that the scene scripts fade in and out (FadePlaneBehavior), just in front of a camera.
using UnityEngine;

public static class FadePlane {

	public static FadePlaneBehavior Build(GameObject camera) {
		GameObject plane = Art.Visual("FadePlane", camera);
		plane.transform.localPosition = new Vector3(0f, 0f, 1f);
		FadePlaneBehavior fade = plane.AddComponent<FadePlaneBehavior>();
		fade.fadeInColor = new Color(0f, 0f, 0f, 1f);
		fade.fadeOutColor = new Color(0f, 0f, 0f, 1f);
		return fade;
	}
}
