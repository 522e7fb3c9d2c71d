// Stands in for the Unity engine: Collider, the base of the colliders (no real physics: world axis-aligned boxes).

namespace UnityEngine;

public abstract class Collider : Component {
	public bool enabled = true;
	public bool isTrigger;

	internal override void Added() { if (gameObject.inScene) Engine.colliders.Add(this); }

	// World axis-aligned box.
	internal abstract void GetBox(out Vector3 min, out Vector3 max);
}
