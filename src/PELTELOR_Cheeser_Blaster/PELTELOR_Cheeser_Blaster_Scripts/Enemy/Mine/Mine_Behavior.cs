/*
 * Steers a mine toward the player ship each frame, scaled by the game's enemy delta time. Start
 * gets the game manager from the object tagged GameManager, then takes the player ship and game
 * time from it and randomizes the spin animation. If a rush request is pending, Update consumes it
 * and skips one frame of movement. Otherwise MoveMineToPlayer heads straight for the ship when far
 * and for a fixed lead point when inside closeRange. The setters let the difficulty script retune
 * speed, range and lead, and ResetSpeed halts movement.
 */
using UnityEngine;

public class Mine_Behavior : Enemy_Behavior 
{	
	//ENEMY BEHAVIOR
	private Transform thisTransform;
	private GameObject playerShip;
	private Game_Manager gameManager;
	private GameTime gameTime;
	
	/// <summary>
	/// Units per enemy-time second passed to MoveTowards; Mine_Difficulty overwrites it through
	/// SetSpeed, and ResetSpeed sets it to 0.
	/// </summary>
	private float speed = 0.01f;
	
	private float closeRange = 15.0f;
	/// <summary>
	/// Lead point used while close; Vector3.zero means no point is set, so MoveFromFar and
	/// RushPlayer clear it by zeroing it.
	/// </summary>
	private Vector3 pursuitVector = Vector3.zero;
	private float targetingLeadDistance = 10.0f;
	
	//THIS EFFECT
	private float animationSpeed;
	private Animation thisAnimation;
	
	void Start()
	{ 
		//setup gameManager
		gameManager = GameObject.FindGameObjectWithTag("GameManager").
			GetComponent<Game_Manager>();
		
		//setup player ship
		playerShip = gameManager.getPlayerShip ();
		
		//setup the gameTime
		gameTime = gameManager.GetGameTime();
		
		//setup transform
		thisTransform = gameObject.transform;
		
		//setup animation
		thisAnimation = gameObject.GetComponentInChildren<Animation>();
		
		ApplyRandomAnimationSpeed ();
	}
	
	void Update()
	{		
		if (HandleRushing())
			return;
		MoveMineToPlayer (); //behavior of the mine
	}
	
	protected override bool HandleRushing ()
	{
		// Consumes the rush flag: it returns true once so Update skips that frame's movement, then
		// false until the flag is set again.
		if (isRushingPlayer) {
			isRushingPlayer = false;
			return true;
		}
		return false;
	}
	
	private void MoveMineToPlayer()
	{		
		if (playerShip == null)	
			return;
					
		//get the player ship location
		Vector3 
			playerShipLocation = playerShip.transform.position;
		
		float distanceFromPlayer = Vector3.Distance (thisTransform.position, playerShipLocation);
		// With closeRange 15, a mine 12 units away takes the lead-point path and one 20 units away
		// heads straight at the ship.
		if (distanceFromPlayer < closeRange)
		{
			MoveFromClose ();
		}
		else
		{
			MoveFromFar (playerShipLocation, distanceFromPlayer);
		}
	}
	
	private void MoveFromClose()
	{
		//clear the targeting vector if close
		if (pursuitVector  == Vector3.zero || 
		    Vector3.Distance (thisTransform.position, pursuitVector) < 1.0f)
		{
			// A new lead point is picked only when none is set or the mine is within 1 unit of the
			// old one, so the mine commits to a point instead of re-aiming each frame; GetPoint
			// gives the spot targetingLeadDistance units along the ray, e.g. 10.
			Ray ray = WillUtils.DrawNormalizedRay (thisTransform, playerShip.transform); //create a ray at the thisTransform and point at the player
			pursuitVector = ray.GetPoint(targetingLeadDistance);
		}
		
		//move to target
		thisTransform.position = Vector3.MoveTowards (thisTransform.position, pursuitVector, 
			speed * gameTime.GetEnemyDeltaTime());
	}
	
	private void MoveFromFar(Vector3 playerShipLocation, float distanceFromPlayer)
	{
		// Zeroing the lead point here forces a fresh one the next time the mine comes inside
		// closeRange.
		pursuitVector = Vector3.zero;
		thisTransform.position = Vector3.MoveTowards (thisTransform.position, playerShipLocation, 
			speed * gameTime.GetEnemyDeltaTime());
	}
	
	public void ResetSpeed()
	{
		speed = 0f;
	}
	
	public void SetSpeed(float speed)
	{
		this.speed = speed;
	}
	
	public void SetCloseRange(float range)
	{
		closeRange = range;
	}
	
	public void SetTargetingLead(float distance)
	{
		targetingLeadDistance = distance;
	}
	
	private void ApplyRandomAnimationSpeed()
	{
		if (thisAnimation == null)
			return;
		
		// Spin speed is drawn between 1 and 2, then multiplied by the helper's sign value to set
		// its direction.
		float spinSpeed = Random.Range(1.0f, 2.0f);
		spinSpeed *= WillUtils.GetRandomPositiveNegative();
		
		animationSpeed = spinSpeed;
		thisAnimation["MineSpin"].speed = animationSpeed;
	}
	
	public override void SpawnProcess()
	{
		//no special spawn processes for the mine.
	}
	
	public override void RushPlayer ()
	{
		// Clears the lead point so the mine re-targets from its new position rather than heading
		// for a point chosen before the jump.
		pursuitVector = Vector3.zero;
		Vector3 newPosition = WillUtils.GetNewPositionNearPlayer (playerShip.transform, 30.0f, 50.0f);
		thisTransform.position = newPosition;
	}
	
}
