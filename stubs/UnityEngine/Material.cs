// Stands in for the Unity engine: Material (named colours and shader keywords, no shader).
using System.Collections.Generic;

namespace UnityEngine;

public class Material : Object {
	readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
	public string[] shaderKeywords = new string[0];

	public Material() { colors["_Color"] = Color.white; }

	public Material(Material source) {
		foreach (var pair in source.colors) colors[pair.Key] = pair.Value;
		shaderKeywords = (string[])source.shaderKeywords.Clone();
	}

	public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

	public Color GetColor(string propertyName) {
		Color c;
		return colors.TryGetValue(propertyName, out c) ? c : Color.white;
	}

	public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
	/// <summary>
	/// Only colours that were set count here, with _Color preset; in Unity the shader decides.
	/// </summary>
	public bool HasProperty(string propertyName) { return colors.ContainsKey(propertyName); }
}
