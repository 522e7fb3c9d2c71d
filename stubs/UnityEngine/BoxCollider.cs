// Stands in for the Unity engine: BoxCollider (a world axis-aligned box).
using System;

namespace UnityEngine;

public class BoxCollider : Collider {
	public Vector3 size = Vector3.one;

	internal override void GetBox(out Vector3 min, out Vector3 max) {
		Transform t = transform;
		Vector3 scale = t.lossyScale;
		Vector3 half = Vector3.Scale(size, scale) * 0.5f;
		half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
		min = t.position - half; max = t.position + half;
	}
}
