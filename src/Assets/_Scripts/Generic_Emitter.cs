/*
 * Moves a legacy ParticleEmitter to a point, bursts 30 particles there and leaves emission on,
 * then deactivates the whole game object after the given delay. If Awake found no emitter,
 * EmitOnce only moves the object.
 */
using UnityEngine;
using System.Collections;

public class Generic_Emitter : MonoBehaviour {

	private ParticleEmitter thisParticleEmitter;
	
	void Awake () {
		thisParticleEmitter = particleEmitter;
	}
	
	public void EmitOnce(Vector3 location, float secondsToWait){
		transform.position = location;
		if(thisParticleEmitter != null){
			thisParticleEmitter.Emit(30);
			thisParticleEmitter.emit = true;
			thisParticleEmitter.enabled = true;
			StartCoroutine(WaitAndDisable(secondsToWait));
		}
	}
	
	private IEnumerator WaitAndDisable(float secondsToWait){
		yield return new WaitForSeconds(secondsToWait);
		gameObject.SetActive(false);
	}
	
}
