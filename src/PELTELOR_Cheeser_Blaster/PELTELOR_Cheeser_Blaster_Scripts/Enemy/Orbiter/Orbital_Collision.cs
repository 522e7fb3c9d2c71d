using UnityEngine;
using System.Collections;

public class Orbital_Collision : Enemy_Collision 
{
	public AudioClip explodeSound; //only one orbital gets the explode sound. as all of the orbitals are probably going to explode roughly the same time.
	
	/// <summary>
	/// Keeps Update from starting the coroutine again on every frame of the one-second wait.
	/// </summary>
	private bool destroyProcessed;
	
	void Start()
	{
	}
	
	void Update()
	{
		if (isDestroyed && !destroyProcessed)
			DestroyProcess();
	}
	
	public override void DestroyProcess ()
	{
		StartCoroutine(PlaySoundAndQuit());
	}

	private IEnumerator PlaySoundAndQuit()
	{
		destroyProcessed = true;
		
		audio.PlayOneShot(explodeSound, 0.50f);
		
		// Hidden and unhittable while the explosion sound plays. Both are switched back on before
		// deactivation, so the pooled orbital comes back visible.
		gameObject.GetComponent<BoxCollider>().enabled = false;
		gameObject.renderer.enabled = false;
		
		yield return new WaitForSeconds (1.0f);
		
		gameObject.GetComponent<BoxCollider>().enabled = true;
		gameObject.renderer.enabled = true;
		
		// Cleared after the reset so a reused orbital can be destroyed again.
		ResetVariables();
		destroyProcessed = false;
		gameObject.SetActive (false);
	}
}
