/*
 * Animates a sign that RunSign slides into view near the main camera and then keeps pinned there
 * while it rocks back and forth. SlideIn starts the sign 50 units along x and 25 back in z from
 * the camera, then tweens it with iTween over 0.3 seconds to y = 5 and 5 units back in z. The
 * tween's oncomplete message calls EnableTracking, after which Update re-places the sign at that
 * same offset every frame. Start deactivates the object, so none of this runs until it is
 * activated.
 */
using UnityEngine;
using System.Collections;

public class LevelOver_Behavior : MonoBehaviour {

	private Transform mainCamera;
	private Transform thisTransform;
	private GameObject thisGameObject;
	
	private bool isTracking;
	private bool isRotating;
	private bool isRotationUp;
	
	private float moveInTime = .3f;
	
	
	void Start () {
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		thisTransform = transform;
		thisGameObject = gameObject;
		thisGameObject.SetActive(false);
	}
	
	void Update () {
		RotateObject();
		if(isTracking){TrackCamera();}
	}
	
	private void SlideIn(){
		if(mainCamera == null){
			mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		}
		
		Vector3 thisVector = mainCamera.position;
		thisVector.y = 5; // make sign be amount above the camera
		thisVector.z -= 5;
		
		Vector3 newPosition = mainCamera.position;
		newPosition.x += 50; // put the sign off to the side of the camera
		newPosition.z -= 25; // make sure it is further in z to the left of the camera
		
		if(thisTransform != null){
			thisTransform.position = newPosition;
		}
		
		Hashtable lerpParameters = new Hashtable();
		lerpParameters.Add("position", thisVector);
		lerpParameters.Add("easetype", iTween.EaseType.easeInOutQuint);
		lerpParameters.Add("time", moveInTime);
		lerpParameters.Add("oncomplete", "EnableTracking");
		if(thisGameObject != null){
			thisGameObject.renderer.enabled = true;
		}
		iTween.MoveTo(gameObject, lerpParameters);
	}
	
	private void EnableTracking(){
		isTracking = true;
	}
	
	private void TrackCamera(){
		Vector3 thisVector = mainCamera.transform.position;
		transform.position = new Vector3(thisVector.x, 5, thisVector.z - 5);
	}
	
	private void RotateObject(){
		if(!isRotating){
			// Each swing adds 180 degrees to x and y and the next swing takes them back. Starting
			// with isRotationUp false, direction -1 and time 0 give +180 at once; after
			// ReverseRotation, the next swing is -180 over 1 second.
			float direction = isRotationUp ? 1 : -1;
			float time = isRotationUp ? 1 : 0;
			Vector3 newAngle = new Vector3(thisTransform.rotation.eulerAngles.x + (-180 * direction),
											thisTransform.rotation.eulerAngles.y + (-180 * direction),
											thisTransform.rotation.eulerAngles.z);
			
			Hashtable lerpParameters = new Hashtable();
			lerpParameters.Add("rotation", newAngle);
			lerpParameters.Add("time", time);
			lerpParameters.Add("oncomplete", "ReverseRotation");
			iTween.RotateTo(thisGameObject, lerpParameters);
			isRotating = true;
		}
	}
	
	private void ReverseRotation(){
		// Flips the swing direction and clears isRotating so the next Update starts the opposite
		// swing.
		isRotationUp = isRotationUp ? false : true;
		isRotating = false;
	}
	
	public void RunSign(){
		SlideIn();
	}
	
}
