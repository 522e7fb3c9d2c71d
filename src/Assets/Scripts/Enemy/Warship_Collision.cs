/*
 * Handles a warship's death. Once the inherited isDestroyed flag is set, the next Update spawns
 * pooled debris at this pose and resets the hit state. It then returns the camera to its default
 * height and deactivates the parent object. Start gives 150 hit points and a score of 25000.
 */
using UnityEngine;

public class Warship_Collision : Enemy_Collision {

	// Private
	private Camera_Behavior cameraBehavior;
	private Master_Object_Pool masterPool;
	
	void Start () {
		masterPool = GameObject.FindGameObjectWithTag("MasterObjectPool").GetComponent<Master_Object_Pool>();
		cameraBehavior = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera_Behavior>();
		scoreValue = 25000;
		SetupHitPoints(150);
	}
	
	void Update () {
		if(isDestroyed){
			DestroyProcess();
		}
	}
	
	public override void DestroyProcess(){
		
		Vector3 debrisPosition = thisTransform.position;
		Quaternion debrisOrientation = thisTransform.rotation;
		GameObject warshipDebris = masterPool.GetWarshipDebrisPool().requestObject();
		warshipDebris.SetActive(true);
		warshipDebris.transform.position = debrisPosition;
		warshipDebris.transform.rotation = debrisOrientation;
		ResetVariables();
		ResetCameraHeight();
		WillUtils.GetParentTransform(gameObject.transform).gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Undoes the height of 40 that Warship_Behavior requests.
	/// </summary>
	private void ResetCameraHeight(){
		cameraBehavior.ChangeHeight(cameraBehavior.defaultCameraHeight, 1.0f);;
	}
}
