/*
 * An abstract base that holds a projectile's speed, range and start point, and leaves
 * CollisionEvent to each subclass.
 */
using UnityEngine;

public abstract class Projectile : MonoBehaviour {

	protected Vector3 startPosition;
	protected Transform thisTransform;
	protected GameObject thisGameObject;
	protected float projectileSpeed;
	/// <summary>
	/// The range is 100 units until SetMaximumDistanceTraveled changes it.
	/// </summary>
	protected float maxDistanceTraveled = 100f;
	
	private bool isStartPositionSet = false;
	
	void Awake () {
		thisGameObject = gameObject;
		thisTransform = transform;
	}
	
	/// <summary>
	/// The start point is captured only once. Later calls do nothing until ResetStartPosition
	/// clears the flag.
	/// </summary>
	public void SetStartPosition(){
		if(isStartPositionSet){return;}
		startPosition = thisTransform.position;
		isStartPositionSet = true;
	}
	
	public void ResetStartPosition(){
		isStartPositionSet = false;
	}
	
	public void SetSpeed(float speed){
		projectileSpeed = speed;
	}
	
	public void SetMaximumDistanceTraveled(float distance){
		maxDistanceTraveled = distance;
	}
	
	public abstract void CollisionEvent(Transform collidingObject);
}
