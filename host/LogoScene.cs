// Builds the Logo scene (the start): LogoBehavior's logo on its move and bounce paths, and a Logo_Behavior logo
// flying away from the camera.
using UnityEngine;

public static class LogoScene {

	public static void Build() {
		GameObject camera = Art.Camera();

		GameObject logo = Art.Obj("Logo");
		Art.Audio(logo);
		LogoBehavior behavior = logo.AddComponent<LogoBehavior>();
		// Four move points run from z 60 in to the origin, and five bounce points start and end at
		// the origin. MovePoint4 and BouncePoint1 therefore share a position.
		behavior.movePath = Points("MovePoint", new Vector3(0f, 0f, 60f), new Vector3(0f, 4f, 30f), new Vector3(0f, 1f, 8f), new Vector3(0f, 0f, 0f));
		behavior.bouncePath = Points("BouncePoint", new Vector3(0f, 0f, 0f), new Vector3(3f, 2f, 0f), new Vector3(-3f, 1f, 0f), new Vector3(2f, -2f, 0f), new Vector3(0f, 0f, 0f));
		behavior.thisMesh = Art.Visual("LogoMesh", logo);
		behavior.thisLight = Art.Obj("LogoLight", logo);
		// Hidden builds each screen inactive at (0, 0, 2), so none of the three shows until
		// something activates it.
		behavior.testScreen = Hidden("TestScreen");
		behavior.c64Screen = Hidden("C64Screen");
		behavior.blackScreen = Hidden("BlackScreen");
		behavior.zoomInSound = Art.Clip("ZoomIn", 2.5f);
		behavior.bounceSound = Art.Clip("Bounce", 0.2f);
		behavior.dragSound = Art.Clip("Drag", 2f);

		GameObject flyingLogo = Art.Visual("FlyingLogo");
		// The flying logo starts exactly where the camera is and keeps the camera's transform as
		// its reference.
		flyingLogo.transform.position = camera.transform.position;
		flyingLogo.AddComponent<Logo_Behavior>().cameraTransform = camera.transform;
	}

	/// <summary>
	/// Makes one object per position, named with a 1-based suffix (MovePoint1 to MovePoint4) and
	/// placed in world space. With no positions it returns an empty array.
	/// </summary>
	static Transform[] Points(string name, params Vector3[] positions) {
		Transform[] points = new Transform[positions.Length];
		for (int i = 0; i < positions.Length; i++) {
			points[i] = Art.Obj(name + (i + 1)).transform;
			points[i].position = positions[i];
		}
		return points;
	}

	static GameObject Hidden(string name) {
		GameObject screen = Art.Visual(name);
		screen.transform.position = new Vector3(0f, 0f, 2f);
		screen.SetActive(false);
		return screen;
	}
}
