// Stands in for the Unity engine: CursorMode, how a cursor is drawn.

namespace UnityEngine;

public enum CursorMode { Auto }
