// Stands in for the Unity engine: Gizmos, the editor's debug drawing in the scene view.

namespace UnityEngine;

// Editor-only drawing: does nothing.
public static class Gizmos {
	public static Color color { get; set; }
	public static void DrawSphere(Vector3 center, float radius) { }
	public static void DrawWireSphere(Vector3 center, float radius) { }
}
