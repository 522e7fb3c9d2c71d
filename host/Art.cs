using UnityEngine;

// Placeholder art shared by the scene builders: blank objects, renderers without meshes, named silent clips, the main camera.
public static class Art {

	public static GameObject Obj(string name, GameObject parent = null, string tag = null) {
		GameObject go = new GameObject(name);
		if (parent != null) { go.transform.parent = parent.transform; go.transform.localPosition = Vector3.zero; }
		if (tag != null) go.tag = tag;
		return go;
	}

	public static GameObject Visual(string name, GameObject parent = null, string tag = null) {
		GameObject go = Obj(name, parent, tag);
		go.AddComponent<Renderer>();
		return go;
	}

	public static AudioClip Clip(string name, float length = 2f) { return new AudioClip(name, length); }

	public static AudioSource Audio(GameObject go, AudioClip clip = null) {
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip;
		return source;
	}

	// The menu and story scenes' camera, looking at the origin from in front.
	public static GameObject Camera() {
		GameObject camera = Obj("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0f, 0f, -10f);
		return camera;
	}
}
