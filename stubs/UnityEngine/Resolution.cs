// Stands in for the Unity engine: Resolution, a screen size.

namespace UnityEngine;

public struct Resolution {
	public int width, height;
}
