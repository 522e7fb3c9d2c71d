// Stands in for the Unity engine: Rigidbody (no real physics: its constraints only).

namespace UnityEngine;

public class Rigidbody : Component {
	public RigidbodyConstraints constraints;
}
