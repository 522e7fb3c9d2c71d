/*
 * Handles the bomb's destruction. Once the inherited hit logic sets isDestroyed, Update starts two
 * coroutines side by side. One enables the blast collider until Explosion_Behavior reports a
 * contact. The other hides the mesh and plays sound and particles for three seconds, then resets
 * shared state and deactivates the GameObject for reuse.
 */
using UnityEngine;
using System.Collections;

public class Bomb_Collision : Enemy_Collision {
	
	public GameObject explosionRadius;
	public ParticleSystem explosionParticleSystem;
	public AudioClip explosionSound;

	private bool skipDestroyProcess = false;

	// Use this for initialization
	void Start () {
		// A base of 0 makes GetAdjustedScore return 0 at every difficulty level.
		scoreValue = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// skipDestroyProcess stops the coroutines from being restarted every frame while
		// isDestroyed stays true; ExitProcess clears it.
		if(isDestroyed && !skipDestroyProcess){
			DestroyProcess();
		}
	}

	public override void DestroyProcess(){
		skipDestroyProcess = true;
		StartCoroutine(Explode());
		StartCoroutine(ShowExplosionAndExit());
	}

	private IEnumerator Explode(){
		explosionRadius.SetActive(true);

		Explosion_Behavior explosionBehavior = explosionRadius.GetComponent<Explosion_Behavior>();

		//Keep running until the explosion hits something
		while(!explosionBehavior.IsExploded()){
			yield return null;
		}

		explosionRadius.SetActive(false);
	}

	private IEnumerator ShowExplosionAndExit(){
		Bomb_Behavior bombBehavior = this.gameObject.GetComponent<Bomb_Behavior>();

		bombBehavior.SetBombObjectRendererEnabled(false);

		audio.PlayOneShot(explosionSound, 0.25f);

		explosionParticleSystem.gameObject.SetActive(true);
		explosionParticleSystem.Clear();
		explosionParticleSystem.Play();

		yield return new WaitForSeconds(3f);

		explosionParticleSystem.Stop();
		explosionParticleSystem.gameObject.SetActive(false);

		bombBehavior.SetBombObjectRendererEnabled(true);

		ExitProcess();
	}

	private void ExitProcess(){
		ResetVariables();
		// Switches the radius off and clears the hit flag, so a recycled bomb starts with its
		// blast disarmed.
		explosionRadius.SetActive(false);
		skipDestroyProcess = false;
		Explosion_Behavior explosionBehavior = explosionRadius.GetComponent<Explosion_Behavior>();
		explosionBehavior.ResetExplosionStatus();
		this.gameObject.SetActive(false);

	}
}
