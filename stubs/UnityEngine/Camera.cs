// Stands in for the Unity engine: Camera (the main camera, its view and screen-point rays; no rendering).
using System;

namespace UnityEngine;

public class Camera : Behaviour {
	public static Camera main {
		get {
			foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
				Camera c = go.GetComponent<Camera>();
				if (c != null && c.enabled) return c;
			}
			return null;
		}
	}

	// Half the view's width and height at a distance of 1 (Unity's default field of view, 60 degrees).
	static Vector2 HalfView() {
		float tan = (float)Math.Tan(30f * Mathf.Deg2Rad);
		return new Vector2(tan * (Screen.height > 0 ? (float)Screen.width / Screen.height : 1f), tan);
	}

	public Ray ScreenPointToRay(Vector3 position) {
		float nx = Screen.width > 0 ? position.x / Screen.width * 2f - 1f : 0f;
		float ny = Screen.height > 0 ? position.y / Screen.height * 2f - 1f : 0f;
		Vector2 half = HalfView();
		return new Ray(transform.position, transform.rotation * new Vector3(nx * half.x, ny * half.y, 1f));
	}

	// Between Unity's default near (0.3) and far (1000) planes, inside the field of view.
	internal bool InView(Vector3 position) {
		Transform t = transform;
		Vector3 local = Quaternion.Inverse(t.rotation) * (position - t.position);
		if (local.z < 0.3f || local.z > 1000f) return false;
		Vector2 half = HalfView();
		return Math.Abs(local.x) <= local.z * half.x && Math.Abs(local.y) <= local.z * half.y;
	}

	internal static bool InMainView(Vector3 position) {
		Camera c = main;
		return c != null && c.InView(position);
	}
}
