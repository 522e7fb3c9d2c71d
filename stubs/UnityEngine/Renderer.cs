// Stands in for the Unity engine: Renderer (no rendering: materials and visibility from the main camera's view).
using System;

namespace UnityEngine;

public class Renderer : Component {
	public bool enabled = true;
	Material[] materialsValue = { new Material() };

	public Material material { get { return materialsValue[0]; } }
	public Material[] materials { get { return materialsValue; } }

	public bool isVisible {
		get { return enabled && gameObject.activeInHierarchy && Camera.InMainView(transform.position); }
	}

	// A clone gets its own materials.
	internal override void CopiedFrom(Component original) {
		materialsValue = Array.ConvertAll(((Renderer)original).materialsValue, m => new Material(m));
	}
}
