// Stands in for the Unity engine: Cursor, the mouse cursor's texture (does nothing).

namespace UnityEngine;

public static class Cursor {
	public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode) { }
}
