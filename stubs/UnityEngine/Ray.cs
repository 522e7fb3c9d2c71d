// Stands in for the Unity engine: Ray, an origin and a normalized direction.

namespace UnityEngine;

public struct Ray {
	Vector3 originValue, directionValue;

	public Ray(Vector3 origin, Vector3 direction) { originValue = origin; directionValue = direction.normalized; }

	public Vector3 origin { get { return originValue; } }
	public Vector3 direction { get { return directionValue; } }
	public Vector3 GetPoint(float distance) { return originValue + directionValue * distance; }
}
