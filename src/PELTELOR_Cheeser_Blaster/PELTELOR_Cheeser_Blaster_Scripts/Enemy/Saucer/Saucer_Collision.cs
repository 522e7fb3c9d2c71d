/*
 * On destruction, detected by polling isDestroyed each frame, places two saucer debris effects
 * from the master pool at the saucer's position and rotation, resets collision state, then
 * deactivates the parent object. The pool is looked up once in Start, and the saucer has 3 hit
 * points and scores 1500.
 */
using UnityEngine;

public class Saucer_Collision : Enemy_Collision 
{	
	private Master_Object_Pool masterPool;
	
	void Start()
	{
		masterPool = GameObject.FindGameObjectWithTag("MasterObjectPool").
			GetComponent<Master_Object_Pool>();
		
		scoreValue = 1500;
		
		SetupHitPoints (3);
	}
	
	void Update()
	{
		if (isDestroyed)
			DestroyProcess();
	}
	
	public override void DestroyProcess ()
	{
		Vector3 spawnPosition = thisTransform.position;
		Quaternion spawnRotation = thisTransform.rotation;
		
		//base
		GameObject saucerBaseParticleEffect = masterPool.GetSaucerDebrisPool().requestObject();
		saucerBaseParticleEffect.SetActive(true);
		saucerBaseParticleEffect.transform.position = spawnPosition;
		saucerBaseParticleEffect.transform.rotation = spawnRotation;
			
		//turret
		GameObject saucerTurretParticleEffect = masterPool.GetSaucerDebrisPool().requestObject();
		saucerTurretParticleEffect.SetActive(true);
		saucerTurretParticleEffect.transform.position = spawnPosition;
		saucerTurretParticleEffect.transform.rotation = spawnRotation;
		
		ResetVariables (); //we kill it before the object returns to the start.
		// The parent is deactivated, not this object, so the parent and everything under it go
		// inactive.
		WillUtils.GetParentTransform(transform).gameObject.SetActive(false);
	}
}
