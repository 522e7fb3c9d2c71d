using UnityEngine;

/// <summary>
/// Turns to face the player and closes in, at a quarter of its speed inside targetingRange.
/// </summary>
public class Shooter_Behavior : Enemy_Behavior 
{	
	//ENEMY
	private Transform thisTransform;
	private Transform playerShip;
	private GameTime gameTime;
	
	/// <summary>
	/// Zero until SetSpeed runs, so the shooter stays still until Shooter_Difficulty sets it.
	/// </summary>
	private float movementSpeed;
	
	/// <summary>
	/// Also given to the turret as its minimum fire distance in Start. Shooter_Difficulty later
	/// overwrites the turret value, but this field stays 20 for the slow-down radius.
	/// </summary>
	private float targetingRange = 20.0f;
	private float rotationSpeed = 3.0f;
	private float spinSpeed = 250.0f;
	
	public Enemy_Turret turret; 

	public float runningCount;
	
	void Start()
	{
		thisTransform = transform;
		playerShip =  GameObject.FindGameObjectWithTag("PlayerShip").GetComponent<Transform>();
		
		gameTime = GameObject.FindGameObjectWithTag("GameManager").
			GetComponent<Game_Manager>().GetGameTime();

		turret.SetMinimumFireDistance(targetingRange);
		turret.SetEnabled(true);
		
		turret.projectilePool = GameObject.FindGameObjectWithTag("MasterObjectPool").
			GetComponent<Master_Object_Pool>().GetShooterProjectilePool();
	}

	void Update()
	{
		//for continous chasing use only one of these, only move to player
		if (HandleRushing())
			return;
		MoveToPlayer ();    //behavior of the shooter
	}

	//handles the player rushing for the shooter.... you should not override this unless there is not way to handle the rush.
	protected override bool HandleRushing ()
	{
		if (isRushingPlayer) {
			isRushingPlayer = false;
			return true;
		}
		return false;
	}
	
	private void MoveToPlayer()
	{		
		if (playerShip == null)	
			return;
		
		// The shooter rotates every frame, both near and far.
		RotateShip ();
		
		//get the player ship location
		Vector3 playerShipLocation = playerShip.transform.position;
		
		float distanceFromPlayer = Vector3.Distance (thisTransform.position, playerShipLocation);
		
		if (distanceFromPlayer < targetingRange) //if close ... slower moving
		{
			MoveFromClose (playerShipLocation);
		}
		else //move in a straight line
		{
			MoveFromFar (playerShipLocation);
		}
	}
	
	private void MoveFromClose(Vector3 playerShipLocation)
	{
		// Quarter speed when close: a speed of 10 becomes 2.5.
		thisTransform.position = Vector3.MoveTowards (thisTransform.position,
		                                              playerShipLocation, movementSpeed/4 * gameTime.GetEnemyDeltaTime());
	}
	
	private void MoveFromFar(Vector3 playerShipLocation)
	{
		thisTransform.position = Vector3.MoveTowards (thisTransform.position,
		                                              playerShipLocation, movementSpeed * gameTime.GetEnemyDeltaTime());
	}
	
	public void ResetSpeed()
	{
		movementSpeed = 0f;
	}
	
	private void RotateShip()
	{
		//create a rotation off the fact we are looking at the player.
		Quaternion targetRotation = Quaternion.LookRotation(thisTransform.position - playerShip.position);
		
		// Smoothly rotate towards the target point.
		Quaternion faceRotation = Quaternion.Slerp (thisTransform.rotation, targetRotation, gameTime.GetEnemyDeltaTime()*rotationSpeed);
		
		thisTransform.rotation = faceRotation;
	}	
	
	public void SetSpeed(float thisSpeed)
	{
		movementSpeed = thisSpeed;
	}
	
	private void SpinShip()
	{
		//creates an in place spin effect... its sloppy but.. will do.
		thisTransform.rotation *= Quaternion.Euler(0, 0, spinSpeed * gameTime.GetEnemyDeltaTime());
		
	}
	
	public override void SpawnProcess ()
	{
		turret.ResetTurret ();
	}
	
	public Enemy_Turret GetTurret()
	{
		return turret;
	}
	
	
	public override void RushPlayer ()
	{
		//handles the shooter rushing the player using a near position. just spawn the enemy near the player.    
		Vector3 newPosition = WillUtils.GetNewPositionNearPlayer (playerShip, 30.0f, 50.0f);
		thisTransform.position = newPosition;
	}
	
}
