/*
 * Gives the chaser one hit point and a base score of 500. When the inherited collision logic marks
 * it destroyed, a three-second coroutine hides the mesh, trail and targeting plane, stops chasing
 * and disables the box collider. It then restores all of them, resets hit points, and deactivates
 * the parent object so it can be reused.
 */
using UnityEngine;
using System.Collections;

public class Chaser_Collision : Enemy_Collision {
	
	public AudioClip explosionSound;
	
	public ParticleSystem trailParticleSystem;
	public ParticleSystem explosionParticleSystem;
	
	public GameObject targetingPlane;
	
	private Chaser_Behavior chaserBehvior; 
	private bool skipDestroyProcess = false;
	
	// Use this for initialization
	void Start () {
		scoreValue = 500;	
		
		SetupHitPoints(1);
		
		// The behaviour lives on the parent transform, not on this collider's object.
		chaserBehvior = WillUtils.GetParentTransform(this.transform).
			gameObject.GetComponent<Chaser_Behavior>();
	}
	
	// Update is called once per frame
	void Update () {
		// The flag keeps DestroyProcess from starting a second coroutine on later frames while
		// isDestroyed is still true.
		if(isDestroyed && !skipDestroyProcess){
			DestroyProcess();
		}
	}
	
	public override void DestroyProcess(){
		skipDestroyProcess = true;
		
		StartCoroutine(ShowExplosionAndExit());
	}
	
	private IEnumerator ShowExplosionAndExit(){
		BoxCollider boxCollider = this.gameObject.GetComponent<BoxCollider>();
		
		renderer.enabled = false;
		trailParticleSystem.Stop();
		targetingPlane.renderer.enabled = false;
		
		audio.PlayOneShot(explosionSound, hitSoundVolume);
		
		explosionParticleSystem.gameObject.SetActive(true);
		explosionParticleSystem.Clear();
		explosionParticleSystem.Play();

		chaserBehvior.SetChasing(false);

		// With the collider off, no further triggers arrive during the effect, including ship
		// contact, which does not check isDestroyed.
		boxCollider.enabled = false;
		
		yield return new WaitForSeconds(3f);
		
		explosionParticleSystem.Stop();
		explosionParticleSystem.gameObject.SetActive(false);
		
		targetingPlane.renderer.enabled = true;
		boxCollider.enabled = true;
		
		renderer.enabled = true;
		
		// Everything is restored before deactivation, so the pooled object is ready when it is
		// enabled again.
		ResetVariables();
		skipDestroyProcess = false;
		chaserBehvior.SetChasing(true);
		
		WillUtils.GetParentTransform(this.transform).gameObject.SetActive(false);
	}
}
