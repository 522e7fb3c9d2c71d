// Stands in for the Unity engine: Texture2D (no pixels).

namespace UnityEngine;

public class Texture2D : Object { }
