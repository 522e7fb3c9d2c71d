/*
 * Enemy shot that caches its own GameObject and transform, then sets its range from
 * projectileTravelDistance, which is 50 by default. Each frame it moves forward by speed times the
 * enemy delta, and it deactivates once it is farther than that range from its start.
 */
using UnityEngine;

public class Enemy_Projectile : Projectile 
{
	public GameObject trailRenderObject;
	
	private GameTime gameTime;
	public float projectileTravelDistance = 50f;
	
	// Use this for initialization
	private void Start () 
	{
		thisGameObject = gameObject;
		thisTransform = thisGameObject.transform;
		gameTime = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>().GetGameTime();
		SetMaximumDistanceTraveled(projectileTravelDistance);
	}
	
	// Update is called once per frame
	private void Update () 
	{
		SetStartPosition();
		
		float distance = Vector3.Distance(startPosition, thisTransform.position);
		
		//The projectile has harmlessly travelled its distance
		if(distance > maxDistanceTraveled)
		{
			thisGameObject.SetActive(false);
		}
		
		thisTransform.Translate(Vector3.forward * gameTime.GetEnemyDeltaTime() * projectileSpeed);
	}
	
	/// <summary>
	/// This class does no collision handling of its own.
	/// </summary>
	public override void CollisionEvent(Transform collidingObject)
	{
		
	}
}
