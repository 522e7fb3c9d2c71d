/*
 * Handles the shooter's death. Start caches the master pool and sets 1 hit point and a score of
 * 200. Once isDestroyed is set, Update calls DestroyProcess, which places a debris effect at the
 * shooter's position and rotation, resets collision state and deactivates only this object.
 */
using UnityEngine;

public class Shooter_Collision : Enemy_Collision 
{	
	private Master_Object_Pool masterPool;
	
	void Start()
	{
		masterPool = GameObject.FindGameObjectWithTag("MasterObjectPool").
			GetComponent<Master_Object_Pool>();
		
		scoreValue = 200;
		
		SetupHitPoints (1);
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
		
		GameObject particleEffect = masterPool.GetShooterDebrisPool().requestObject();
		particleEffect.SetActive(true);
		particleEffect.transform.position = spawnPosition;
		particleEffect.transform.rotation = spawnRotation;
		
		ResetVariables (); //we kill it before the object returns to the start.
		gameObject.SetActive (false);
	}
}
