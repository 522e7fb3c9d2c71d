/*
 * Handles a mine's death: Update polls the inherited isDestroyed flag, and once it is set,
 * DestroyProcess places a randomly rotated debris effect from the master pool, resets collision
 * state, stops the Mine_Behavior and deactivates the parent object.
 */
using UnityEngine;

public class Mine_Collision : Enemy_Collision 
{	
	Mine_Behavior mineBehavior;
	
	void Start()
	{
		// Mine_Behavior lives on the parent object, not on this collider's object.
		mineBehavior = WillUtils.GetParentTransform(transform).GetComponent<Mine_Behavior>();
		
		scoreValue = 100;
		
		SetupHitPoints (1);
	}
	
	void Update()
	{
		if (isDestroyed)
			DestroyProcess();
	}
	
	void OnCollisionEnter(Collision thisCollision)
	{
	}
	
	public override void DestroyProcess ()
	{	
		Vector3 spawnPosition = thisTransform.position;
		
		Master_Object_Pool masterPool = GameObject.FindWithTag("MasterObjectPool").
			GetComponent<Master_Object_Pool>();
		
		GameObject particleEffect = masterPool.GetMineDebrisPool().requestObject();
		
		// If the pool hands back null, the mine still dies, just without an effect.
		if (particleEffect != null)
		{		
			particleEffect.SetActive(true);
			particleEffect.transform.position = spawnPosition;
			
			particleEffect.transform.rotation = Random.rotation;
		}
		
		ResetVariables (); //we kill it before the object returns to the start.
		mineBehavior.ResetSpeed(); //need to stop the mine from moving.
		WillUtils.GetParentTransform(transform).gameObject.SetActive(false);
	}
	
}
