/*
 * Fades a plane's material with iTween. FadeIn starts opaque in fadeInColor, tweens alpha to 0
 * over fadeTime and then hides the renderer. FadeOut starts transparent in fadeOutColor, tweens to
 * opaque and leaves the renderer on.
 */
using UnityEngine;
using System.Collections;

public class FadePlaneBehavior : MonoBehaviour {

	public Color fadeInColor;
	public Color fadeOutColor;
	
	void Start () {
		renderer.material.color = new Color(Color.white.r, Color.white.g, Color.white.b, 0);
	}
	
	public void FadeIn(float fadeTime){
		
		EnableRenderer();
		renderer.material.color = new Color(fadeInColor.r, fadeInColor.g, fadeInColor.b, 1.0f);
		Hashtable hash = new Hashtable();
		hash.Add("time", fadeTime);
		hash.Add("alpha", 0.0f);
		// iTween calls this method by name when the tween ends.
		hash.Add("oncomplete", "DisableRenderer");
		iTween.FadeTo(gameObject, hash);
	}
	
	public void FadeOut(float fadeTime){
		
		EnableRenderer();
		renderer.material.color = new Color(fadeOutColor.r, fadeOutColor.g, fadeOutColor.b, 0.0f);
		Hashtable hash = new Hashtable();
		hash.Add("time", fadeTime);
		hash.Add("alpha", 1.0f);
		iTween.FadeTo(gameObject, hash);
	}
	
	private void DisableRenderer(){
		renderer.enabled = false;
	}
	
	private void EnableRenderer(){
		renderer.enabled = true;
	}
}
