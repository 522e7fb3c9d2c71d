// Stands in for the Unity engine: Plane, a normal and a distance from the origin.
using System;

namespace UnityEngine;

public struct Plane {
	Vector3 normalValue;
	float distanceValue;

	public Plane(Vector3 inNormal, Vector3 inPoint) {
		normalValue = inNormal.normalized;
		distanceValue = -Vector3.Dot(normalValue, inPoint);
	}

	public bool Raycast(Ray ray, out float enter) {
		float along = Vector3.Dot(ray.direction, normalValue);
		float toPlane = -Vector3.Dot(ray.origin, normalValue) - distanceValue;
		if (Math.Abs(along) < 1e-6f) { enter = 0f; return false; }
		enter = toPlane / along;
		return enter > 0f;
	}
}
