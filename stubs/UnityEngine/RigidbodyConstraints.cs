// Stands in for the Unity engine: RigidbodyConstraints, the axes a Rigidbody is frozen on.
using System;

namespace UnityEngine;

[Flags]
public enum RigidbodyConstraints {
	FreezePositionY = 4, FreezeRotation = 112
}
