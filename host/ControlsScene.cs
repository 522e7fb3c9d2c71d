// Builds the Controls scene: Controls_Screen on its camera, the gamepad and keyboard view points, a fade plane.
using UnityEngine;

public static class ControlsScene {

	public static void Build() {
		GameObject camera = Art.Camera();
		Controls_Screen screen = camera.AddComponent<Controls_Screen>();
		screen.thisCamera = camera.GetComponent<Camera>();
		screen.gamePadTransform = Art.Obj("GamePadView").transform;
		screen.gamePadTransform.position = new Vector3(20f, 0f, -10f);
		screen.keyboardTransform = Art.Obj("KeyboardView").transform;
		screen.keyboardTransform.position = new Vector3(40f, 0f, -10f);
		screen.fadePlane = FadePlane.Build(camera);
	}
}
