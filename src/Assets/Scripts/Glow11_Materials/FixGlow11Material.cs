using UnityEngine;

public class FixGlow11Material : MonoBehaviour {

	// If Glow11 is being used, this script fixes the material on a GameObject that shares material data with another GameObject. This is needed because that Glow11 does not automatically apply the correct shader keywords when a GameObject is being setup through Glow11 to instance the material.
	
	public Material glowMaterialToFix;

	void Start () {
		if(glowMaterialToFix != null){
			// renderer.material gives this object its own material instance, so only that copy
			// gets the keywords.
			renderer.material.shaderKeywords = glowMaterialToFix.shaderKeywords;
		}
	}
}
