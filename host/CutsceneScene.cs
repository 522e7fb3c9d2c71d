// Builds the cutscenes Scene1 ... Scene7: the scene's Cutscene script with its two text fields, character images
// (three in Scene7), fade plane, music and click sound; Scene5's wig points, Scene7's spin point; InputManager.
using UnityEngine;

public static class CutsceneScene {

	/// <summary>
	/// Build expects n from 1 to 7. Add turns every n outside 1 to 6 into Scene7, while the
	/// three-image count and the spin point test n == 7 itself. Only n = 7 gets all three of those.
	/// </summary>
	public static void Build(int n) {
		Art.Obj("InputManager").AddComponent<InputManager>();
		GameObject camera = Art.Camera();

		// The director object, named "Scene" + n, holds both the Cutscene script and an
		// AudioSource that has no clip yet.
		GameObject director = Art.Obj("Scene" + n);
		Art.Audio(director);
		Cutscene scene = Add(director, n);
		scene.textFields = new GameObject[] { Text("TextLeft", -4f), Text("TextRight", 4f) };
		// Two character images per scene, three for Scene7, numbered from Character1.
		scene.characterImages = new GameObject[n == 7 ? 3 : 2];
		for (int i = 0; i < scene.characterImages.Length; i++) {
			scene.characterImages[i] = Art.Visual("Character" + (i + 1));
			// Image 0 stands at x = -5 and every later image at x = 5. In Scene7, Character2 and
			// Character3 therefore share the point (5, -1, 0).
			scene.characterImages[i].transform.position = new Vector3(i == 0 ? -5f : 5f, -1f, 0f);
		}
		scene.fadePlane = FadePlane.Build(camera);
		scene.sceneMusic = new AudioClip[] { Art.Clip("Scene" + n + "Music", 90f) };
		scene.clickSound = Art.Clip("Click", 0.05f);

		// The casts below hold because Add returns a Scene5 for n = 5 and a Scene7 for n = 7.
		if (n == 5) {
			Transform[] wigPoints = new Transform[4];
			for (int i = 0; i < wigPoints.Length; i++) {
				wigPoints[i] = Art.Obj("WigPoint" + (i + 1)).transform;
				// Each wig point steps one unit left and alternates between heights -1 and 0. For
				// i = 0 to 3 this gives (5, -1), (4, 0), (3, -1), (2, 0).
				wigPoints[i].position = new Vector3(5f - i, -1f + (i % 2), 0f);
			}
			((Scene5)scene).wigPoints1 = wigPoints;
		}
		if (n == 7) {
			((Scene7)scene).spinPoint = Art.Obj("SpinPoint").transform;
			((Scene7)scene).spinPoint.position = new Vector3(5f, -1f, 0f);
		}
	}

	static Cutscene Add(GameObject director, int n) {
		switch (n) {
			case 1: return director.AddComponent<Scene1>();
			case 2: return director.AddComponent<Scene2>();
			case 3: return director.AddComponent<Scene3>();
			case 4: return director.AddComponent<Scene4>();
			case 5: return director.AddComponent<Scene5>();
			case 6: return director.AddComponent<Scene6>();
			default: return director.AddComponent<Scene7>();
		}
	}

	/// <summary>
	/// Each text field is a TextMesh at height 3 with empty text. Its x comes from the caller: -4
	/// for the left field, 4 for the right.
	/// </summary>
	static GameObject Text(string name, float x) {
		GameObject field = Art.Obj(name);
		field.transform.position = new Vector3(x, 3f, 0f);
		field.AddComponent<TextMesh>().text = "";
		return field;
	}
}
