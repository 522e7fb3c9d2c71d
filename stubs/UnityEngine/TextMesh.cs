// Stands in for the Unity engine: TextMesh (the text only, no rendering).

namespace UnityEngine;

public class TextMesh : Component {
	public string text = "";
}
