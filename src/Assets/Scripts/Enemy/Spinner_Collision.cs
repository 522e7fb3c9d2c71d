/*
 * Handles a spinner's death. Once the inherited isDestroyed flag is set, the next Update places a
 * pooled debris object at this pose and resets the hit state. It then zeroes the speed of the
 * Spinner_Behavior on the parent object and deactivates that parent for reuse.
 */
using UnityEngine;

public class Spinner_Collision : Enemy_Collision {

	private Spinner_Behavior spinnerBehavior;
	
	void Start(){
		spinnerBehavior = WillUtils.GetParentTransform(transform).gameObject.GetComponent<Spinner_Behavior>();
		scoreValue = 50;
		SetupHitPoints(1);
	}
	
	void Update(){
		if(isDestroyed){
			DestroyProcess();
		}
	}
	
	public override void DestroyProcess(){
		
		Vector3 debrisPosition = transform.position;
		Quaternion debrisOrientation = transform.rotation;
		Master_Object_Pool objectPool = GameObject.FindWithTag("MasterObjectPool").GetComponent<Master_Object_Pool>();
		
		GameObject spinnerDebris = objectPool.GetSpinnerDebrisPool().requestObject();
		spinnerDebris.SetActive(true);
		spinnerDebris.transform.position = debrisPosition;
		spinnerDebris.transform.rotation = debrisOrientation;
		ResetVariables();
		spinnerBehavior.ResetSpeed();
		WillUtils.GetParentTransform(transform).gameObject.SetActive(false);
	}	
}
