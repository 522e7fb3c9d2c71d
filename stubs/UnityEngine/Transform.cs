// Stands in for the Unity engine: Transform (local state; world state computed through the parent chain).
using System.Collections.Generic;

namespace UnityEngine;

/// <summary>
/// Unlike Unity's Transform, this one has no childCount, no GetChild and no enumeration over its
/// children; the children list is internal.
/// </summary>
public sealed class Transform : Component {
	internal Transform parentValue;
	internal readonly List<Transform> children = new List<Transform>();
	Vector3 localPositionValue;
	Quaternion localRotationValue = Quaternion.identity;
	Vector3 localScaleValue = Vector3.one;

	public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
	/// <summary>
	/// localRotation and localScale have no setters here, unlike Unity's. Only SetLocal, SetParent,
	/// the rotation setter and Rotate change them.
	/// </summary>
	public Quaternion localRotation { get { return localRotationValue; } }
	public Vector3 localScale { get { return localScaleValue; } }

	internal void SetLocal(Vector3 position, Quaternion rotation, Vector3 scale) {
		localPositionValue = position; localRotationValue = rotation; localScaleValue = scale;
	}

	public Vector3 position {
		get { return parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue); }
		set { localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
	}

	public Quaternion rotation {
		get { return parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue; }
		set { localRotationValue = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
	}

	public Vector3 lossyScale {
		get { return parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue); }
	}

	// Hierarchy

	public Transform parent {
		get { return parentValue; }
		set { SetParent(value); }
	}

	// Keeps the world position, rotation and scale.
	void SetParent(Transform newParent) {
		if (newParent == parentValue) return;
		for (Transform t = newParent; t != null; t = t.parentValue)
			if (t == this) return;
		bool wasActive = gameObject.activeInHierarchy;
		Vector3 p = position; Quaternion r = rotation; Vector3 s = lossyScale;
		if (parentValue != null) parentValue.children.Remove(this);
		parentValue = newParent;
		if (newParent != null) newParent.children.Add(this);
		position = p; rotation = r;
		Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
		localScaleValue = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
		bool isActive = gameObject.activeInHierarchy;
		if (wasActive && !isActive) Engine.Deactivated(gameObject);
		else if (!wasActive && isActive) Engine.Activated(gameObject);
	}

	static float Div(float a, float b) { return b == 0f ? a : a / b; }

	internal void AttachTo(Transform newParent) {
		parentValue = newParent;
		newParent.children.Add(this);
	}

	internal void Detach() {
		if (parentValue != null) parentValue.children.Remove(this);
		parentValue = null;
	}

	// Space conversions

	public Vector3 TransformPoint(Vector3 p) {
		Vector3 local = localPositionValue + localRotationValue * Vector3.Scale(localScaleValue, p);
		return parentValue == null ? local : parentValue.TransformPoint(local);
	}

	public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }

	/// <summary>
	/// This is internal here, while Unity's InverseTransformPoint is public, so game scripts can't
	/// call it.
	/// </summary>
	internal Vector3 InverseTransformPoint(Vector3 p) {
		Vector3 inParent = parentValue == null ? p : parentValue.InverseTransformPoint(p);
		Vector3 v = Quaternion.Inverse(localRotationValue) * (inParent - localPositionValue);
		return new Vector3(Div(v.x, localScaleValue.x), Div(v.y, localScaleValue.y), Div(v.z, localScaleValue.z));
	}

	// Movement

	public void Translate(Vector3 translation, Space relativeTo = Space.Self) {
		position += relativeTo == Space.World ? translation : rotation * translation;
	}

	public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }

	public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self) {
		Quaternion q = Quaternion.Euler(eulerAngles);
		if (relativeTo == Space.Self) localRotationValue = localRotationValue * q;
		else rotation = q * rotation;
	}
}
