/*
 * Gives the orbiter 10 hit points and a score of 2500. When Update sees the inherited isDestroyed
 * flag, DestroyProcess places a randomly rotated debris effect from the master pool, resets
 * collision state and deactivates this object.
 */
using UnityEngine;

public class Orbiter_Collision : Enemy_Collision 
{
	void Start()
	{
		scoreValue = 2500;
		SetupHitPoints (10);
	}
	
	void Update()
	{
		if (isDestroyed)
			DestroyProcess();
	}

	public override void DestroyProcess ()
	{
		Vector3 spawnPosition = thisTransform.position;
		
		Master_Object_Pool masterPool = GameObject.FindWithTag("MasterObjectPool").
			GetComponent<Master_Object_Pool>();
		
		GameObject particleEffect = masterPool.GetOrbiterDebrisPool().requestObject();
		
		// If the pool hands back null, the orbiter dies with no effect.
		if (particleEffect != null)
		{		
			particleEffect.SetActive(true);
			particleEffect.transform.position = spawnPosition;
			
			particleEffect.transform.rotation = Random.rotation;
		}
		
		ResetVariables (); //we kill it before the object returns to the start.
		
		thisTransform.gameObject.SetActive (false);
	}	
}
