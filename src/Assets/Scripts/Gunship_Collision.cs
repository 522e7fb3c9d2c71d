/*
 * Handles a gunship's destruction. Once the inherited isDestroyed flag is set, the next Update
 * turns off the lasers and places debris from the master pool at the gunship's position and
 * rotation. It then resets the inherited state and deactivates the gunship so the pool can reuse
 * it.
 */
using UnityEngine;

public class Gunship_Collision : Enemy_Collision
{
	private Gunship_Behavior gunshipBehavior;
	private Master_Object_Pool masterPool;
	
	void Start () 
	{
		this.gunshipBehavior = this.gameObject.GetComponent<Gunship_Behavior>();
		this.masterPool = GameObject.FindGameObjectWithTag("MasterObjectPool").GetComponent<Master_Object_Pool>();
		
		scoreValue = 5000;
		SetupHitPoints(60);
	}
	
	void Update () 
	{
		if (isDestroyed)
			DestroyProcess();
	}
	
	public override void DestroyProcess()
	{	
		gunshipBehavior.StopLaser();
	
		GameObject debrisObject = this.masterPool.GetGunshipDebrisPool().requestObject();
		
		Vector3 debrisPosition = thisTransform.position;
		Quaternion debrisRotation = thisTransform.rotation;
		
		debrisObject.SetActive(true);
		debrisObject.transform.position = debrisPosition;
		debrisObject.transform.rotation = debrisRotation;
		ResetVariables();
		this.gameObject.SetActive(false);
	}
}
