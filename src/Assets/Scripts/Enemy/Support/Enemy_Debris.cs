/*
 * Runs a falling, spinning piece of debris. The first Update after activation starts every emitter
 * and plays the explosion sound at a random pitch. After that, each frame rotates the piece and
 * drops it using the normal game delta time until its y reaches 1. It then hides the renderer and
 * stops the emitters. After two seconds it resets its flags and deactivates itself, so
 * reactivating it replays the whole sequence.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Debris : MonoBehaviour {
	public AudioClip explosionSound;
	public float explosionVolume = 0.25f;
	public float rotationSpeed = 750f;
	public float fallSpeed = 5f;

	/// <summary>
	/// The particle array is built once in Start from this list by index, so later changes here are
	/// not picked up and the two arrays must stay aligned.
	/// </summary>
	public GameObject[] debrisEmitter;

	public bool isRandomRotation;
	private Vector3 randomRotationDirection = Vector3.zero;

	private GameTime gameTime;
	private ParticleSystem[] thisParticleSystem;
	private Transform thisTransform;

	private bool isExplosionPlayed = false;
	private bool isEmitterRunning = false;
	private bool isDestroyed = false;

	// Use this for initialization
	void Start () {
		thisTransform = this.transform;

		thisParticleSystem = PopulateParticleSystem();

		gameTime = GameObject.FindGameObjectWithTag("GameManager").
			GetComponent<Game_Manager>().GetGameTime();
	}
	
	// Update is called once per frame
	void Update () {
		// These flags make each step run once per activation; RemoveProcess clears them so the
		// next activation replays the emitters and the sound.
		if(!isEmitterRunning){
			ActivateParticleSystems();
			isEmitterRunning = true;
		}

		if(!isExplosionPlayed){
			this.gameObject.audio.pitch = Random.Range(0.95f, 1.05f);
			this.gameObject.audio.PlayOneShot(explosionSound, explosionVolume);
			isExplosionPlayed = true;
		}

		RotateDebris();
		DropDebris();
		CheckDestroyed();
	}

	private void ActivateParticleSystems(){
		for(int index = 0; index < debrisEmitter.Length; index++){
			debrisEmitter[index].SetActive(true);
			thisParticleSystem[index].Clear();
			thisParticleSystem[index].Play();
		}
	}

	private void StopParticleSystems(){
		for(int index = 0; index < debrisEmitter.Length; index++){
			thisParticleSystem[index].Stop();
		}
	}
	
	private void CheckDestroyed(){
		// isDestroyed keeps the removal coroutine from restarting each frame. Rotation and falling
		// continue during the two-second wait.
		if(thisTransform.position.y <= 1f && !isDestroyed){
			isDestroyed = true;
			this.renderer.enabled = false;
			StopParticleSystems();
			StartCoroutine(RemoveProcess());
		}
	}

	private IEnumerator RemoveProcess(){
		yield return new WaitForSeconds(2f);
		isExplosionPlayed = false;

		isEmitterRunning = false;
		this.renderer.enabled = true;
		isDestroyed = false;
		randomRotationDirection = Vector3.zero;
		this.gameObject.SetActive(false);
	}
	
	private void RotateDebris(){
		if(isRandomRotation){
			// A zero vector means no axis has been chosen yet, so a random axis is picked once per
			// life and cleared again in RemoveProcess.
			if(randomRotationDirection == Vector3.zero){
				randomRotationDirection = WillUtils.GetRandomDirection();
			}

			thisTransform.Rotate(randomRotationDirection * gameTime.GetDeltaTime() * rotationSpeed);
		}
		else{
			thisTransform.Rotate(Vector3.forward * gameTime.GetDeltaTime() * rotationSpeed);
		}
	}
	 
	private void DropDebris(){
		// At fallSpeed 5, a piece starting at y 11 reaches y 1 after 2 seconds of game time.
		thisTransform.position = 
			new Vector3(thisTransform.position.x, 
			            thisTransform.position.y - (fallSpeed * gameTime.GetDeltaTime()), 
			            thisTransform.position.z);
	}

	private ParticleSystem[] PopulateParticleSystem(){
		ParticleSystem[] particleSystems = new ParticleSystem[debrisEmitter.Length];

		for(int index = 0; index < debrisEmitter.Length; index++){
			// Reads each emitter's attached particle system once, keeping the same index as in
			// debrisEmitter.
			particleSystems[index] = debrisEmitter[index].particleSystem;
		}

		return particleSystems;
	}
}
