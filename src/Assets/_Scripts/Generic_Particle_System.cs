/*
 * Wraps a ParticleSystem and its child systems so that an effect object can be fired at a point,
 * kept playing at a position, or made to follow a moving transform. Every start goes through
 * StartEmitter, which clears the system, waits a frame and then plays. The timed variants run
 * WaitAndDisable alongside it to stop, clear and deactivate the object. The tint methods write
 * colours into the materials of the main and child renderers.
 */
using UnityEngine;
using System.Collections;

public class Generic_Particle_System : MonoBehaviour {

	public Material glowMaterial;
	private Transform trackingTransform;
	
	private Transform thisTransform;
	private GameObject thisGameObject;
	private ParticleSystem thisParticleSystem;
	/// <summary>
	/// GetComponentsInChildren also returns the system on this object, so this array includes the
	/// main system too.
	/// </summary>
	private ParticleSystem[] subEmitters;
	
	void Awake () {
		thisGameObject = gameObject;
		thisTransform = transform;
		thisParticleSystem = particleSystem;
		subEmitters = thisGameObject.GetComponentsInChildren<ParticleSystem>();
		// Only the shader keywords are copied from glowMaterial onto this renderer's material.
		if(glowMaterial != null){
			renderer.material.shaderKeywords = glowMaterial.shaderKeywords;
		}
	}
	
	void Update () {
		// While following a transform, the effect copies its position every frame. When that
		// transform's object is deactivated, the effect stops, drops the reference and deactivates
		// itself.
		if(trackingTransform != null){
			thisTransform.position = trackingTransform.position;
			if(!trackingTransform.gameObject.activeSelf){
				thisParticleSystem.Stop();
				trackingTransform = null;
				gameObject.SetActive(false);
			}
		}
	}
	
	public void EmitOnce(Vector3 location, float secondsToWait, bool destroyAfterEmission){
		transform.position = location;
		if(particleSystem != null){
			StartCoroutine(StartEmitter());
			StartCoroutine(WaitAndDisable(secondsToWait, destroyAfterEmission));
		}
	}
	
	public void EmitOnce(Vector3 location, Quaternion thisRoation, float secondsToWait){
		transform.rotation = thisRoation;
		transform.position = location;
		if(particleSystem != null){
			StartCoroutine(StartEmitter());
			StartCoroutine(WaitAndDisable(secondsToWait, false));
		}
	}
	
	/// <summary>
	/// No timer is started here, so following ends only through Update when the target deactivates.
	/// </summary>
	public void BeginEmitting(Transform trackingTransform){
		this.trackingTransform = trackingTransform;
		transform.position = trackingTransform.position;
		StartCoroutine(StartEmitter());
	}
	
	public void BeginEmitting(Vector3 position){
		this.transform.position = position;
		StartCoroutine(StartEmitter());
	}
	
	public void EmitForSeconds(float seconds){
		StartCoroutine(StartEmitter());
		StartCoroutine(WaitAndDisable(seconds, false));
	}
	
	private IEnumerator StartEmitter(){
		thisParticleSystem.Clear();
		yield return null;
		// wait for a frame to ensure that thisParticleSystem is cleared by unity
		// before running Simulate() and Play(). This fixes a bug where trailing 
		// 'puffs' of emissions would occur if Simulate() and Play() where ran 
		// on the first frame of thisParticleSystem.Clear().
		thisParticleSystem.Simulate(.005f, true);
		thisParticleSystem.Play();
	}

	private IEnumerator WaitAndDisable(float secondsToWait, bool destroyAfterEmission){
		yield return new WaitForSeconds(secondsToWait);
		thisParticleSystem.Stop();
		// Destroy takes effect at the end of the frame, so the clearing and deactivation below
		// still run on this object.
		if(destroyAfterEmission){Destroy(gameObject);}
		ClearAllParticles();
		gameObject.SetActive(false);
	}
	
	public void SetParticleTint(Color thisColor){
		// renderer.material gives this renderer its own material instance, so the tint affects
		// only this effect.
		thisParticleSystem.renderer.material.SetColor("_TintColor", thisColor);
		foreach (ParticleSystem subEmitter in subEmitters){
			subEmitter.renderer.material.SetColor("_TintColor", thisColor);
		}
	}
	
	public void SetGlowTint(Color thisColor){
		// Does nothing when the shader has no _GlowColor property.
		if (thisParticleSystem.renderer.material.HasProperty("_GlowColor")){
			thisParticleSystem.renderer.material.SetColor("_GlowColor", thisColor);
		}
	}
	
	public void SetPrimaryEmitterTint(Color thisColor){
		thisParticleSystem.renderer.material.SetColor("_TintColor", thisColor);
	}
	
	public void SetSubEmittersParticleTint(Color thisColor){
		foreach (ParticleSystem subEmitter in subEmitters){
			subEmitter.renderer.material.SetColor("_TintColor", thisColor);
		}
	}
	
	/// <summary>
	/// Unlike StopParticles, this also deactivates the object.
	/// </summary>
	public void DisableNow(){
		thisParticleSystem.Clear();
		thisParticleSystem.Stop();
		gameObject.SetActive(false);
	}
	
	public void StopParticles(){
		thisParticleSystem.Clear();
		thisParticleSystem.Stop();
	}
	
	private void ClearAllParticles(){
		thisParticleSystem.Clear(true);
	}
	
}
