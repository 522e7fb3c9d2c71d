/*
 * Keeps its object above the object tagged PlayerShip, copying the ship's x and z. The height
 * moves at a steady rate toward a target that ChangeHeight sets, and GetHeight reports the current
 * height, which may be partway there. The height keeps easing even when there is no ship.
 */
using UnityEngine;

public class Camera_Behavior : MonoBehaviour {

	public float defaultCameraHeight = 30f;
	
	private Transform thisTransform;
	private GameObject playerShip;
	private float currentHeight;
	private float targetHeight;
	private float heightSpeed;
	
	void Start () {
		thisTransform = transform;
		playerShip = GameObject.FindGameObjectWithTag("PlayerShip");
		currentHeight = defaultCameraHeight;
		targetHeight = defaultCameraHeight;
	}
	
	void Update () {
		currentHeight = Mathf.MoveTowards(currentHeight, targetHeight, heightSpeed * Time.deltaTime);
		if(playerShip == null){return;}
		Vector3 playerPosition = playerShip.transform.position;
		thisTransform.position = new Vector3(playerPosition.x, currentHeight, playerPosition.z);
	}
	
	public float GetHeight(){
		return currentHeight;
	}
	
	public void ChangeHeight(float height, float seconds){
		targetHeight = height;
		// A zero or negative duration jumps to the height at once and avoids dividing by zero.
		if(seconds <= 0){
			currentHeight = height;
			return;
		}
		// The rate is fixed when the call is made: going from 30 to 50 over 4 seconds moves 5
		// units per second.
		heightSpeed = Mathf.Abs(height - currentHeight) / seconds;
	}
}
