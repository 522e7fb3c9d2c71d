/*
 * Drives a gunship enemy. Each frame it turns toward the player and closes in, moving faster the
 * farther away it is, and shows its tracking lasers while within targetingRange + 10 units. Start
 * gives every turret the gunship projectile pool, a fire distance and the enabled flag;
 * SpawnProcess and RushPlayer reset the turrets. A pending rush request makes Update skip movement
 * and lasers for one frame.
 */
using UnityEngine;

public class Gunship_Behavior : Enemy_Behavior
{
	private GameTime gameTime;
	
	private Transform thisTransform;
	private Transform playerShip;

	public Enemy_Turret[] turretArray;
	public LaserTracker[] laserArray;
	private bool isLaserDrawn;
	
	// Player-Modifiable:
	private float targetingRange = 35;
	private float movementSpeed = 10;
	private float farDistance = 50;
	private float farSpeed = 30;
	private float rotationSpeed = 250;
	
	void Start () 
	{	
		thisTransform = this.transform;
		playerShip = GameObject.FindGameObjectWithTag("PlayerShip").GetComponent<Transform>();
		
		InitializeTurrets();
		gameTime = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>().GetGameTime();
	}
	
	void Update () 
	{
		if (playerShip == null) 
			return;
			
		if (HandleRushing())
			return;
	
		MoveToPlayer(); 
		DrawLaser();
	}
	
	protected override bool HandleRushing()
	{
		if (isRushingPlayer)
		{	
			isRushingPlayer = false;
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// The lasers start within 45 units (targetingRange 35 plus 10), and StartTracking is called
	/// again on every frame in range. isLaserDrawn only keeps StopLaser from running on every frame
	/// out of range.
	/// </summary>
	private void DrawLaser()
	{
		float distance = Vector3.Distance(playerShip.position, thisTransform.position);
		
		if (distance > targetingRange + 10)
		{
			if (isLaserDrawn)
			{
				StopLaser();
				isLaserDrawn = false;
			}
			
			return;
		}
		
		isLaserDrawn = true;
		
		for (int i = 0; i < laserArray.Length; i++)
			laserArray[i].StartTracking();
	}
	
	public void StopLaser()
	{
		for (int i = 0; i < laserArray.Length; i++)
			laserArray[i].StopTracking();
	}
	
	/// <summary>
	/// Beyond farDistance (50), MoveToFarTarget takes over; closer in, the ship moves at
	/// movementSpeed, which Gunship_Difficulty sets. MoveTowards stops at the player's position
	/// rather than overshooting it.
	/// </summary>
	private void MoveToPlayer()
	{
	    RotateShip();
	    
	    Vector3 playerPosition = playerShip.transform.position;
	    float distanceFromPlayer = Vector3.Distance(thisTransform.position, playerPosition);
	    
	    if (distanceFromPlayer > farDistance)
	    	MoveToFarTarget(distanceFromPlayer);
	    else 
	    	thisTransform.position = Vector3.MoveTowards(thisTransform.position, playerPosition, movementSpeed * gameTime.GetEnemyDeltaTime());
	}
	
	/// <summary>
	/// LookRotation of (ship - player) points the ship's forward axis away from the player. Slerp
	/// clamps its factor to 1, so with a 0.02 s enemy delta (0.02 × 250 = 5) the ship reaches the
	/// target rotation in one frame.
	/// </summary>
	private void RotateShip()
	{
	    Quaternion tilt = Quaternion.LookRotation(thisTransform.position - playerShip.position);	    
	    Quaternion lerpedQuaternion = Quaternion.Slerp(thisTransform.rotation, tilt, gameTime.GetEnemyDeltaTime() * rotationSpeed);
	    		
	    thisTransform.rotation = lerpedQuaternion;
	}
	
	/// <summary>
	/// Beyond 70 units the speed is farSpeed × 1.5 = 45 units per second, and from 50 to 70 it is
	/// 30. With a 0.02 s delta that is 0.9 or 0.6 units per frame.
	/// </summary>
	private void MoveToFarTarget(float distanceFromPlayer)
	{
		if (distanceFromPlayer > 70)
			thisTransform.position = Vector3.MoveTowards(thisTransform.position, playerShip.position, farSpeed * 1.5f * gameTime.GetEnemyDeltaTime());

		else
	    	thisTransform.position = Vector3.MoveTowards(thisTransform.position, playerShip.position, farSpeed * gameTime.GetEnemyDeltaTime());
	}
	
	public Enemy_Turret[] GetTurretArray()
	{
		return turretArray;
	}
	
	private void InitializeTurrets()
	{
		for (int i = 0; i < turretArray.Length; i++)
		{
			Enemy_Turret turretScript = turretArray[i];
			turretScript.projectilePool = GameObject.FindGameObjectWithTag("MasterObjectPool").GetComponent<Master_Object_Pool>().GetGunshipProjectilePool();
			// targetingRange seeds each turret's fire distance; a later SetMinimumFireDistance
			// call from Gunship_Difficulty replaces it.
			turretScript.SetMinimumFireDistance(targetingRange);
			turretScript.SetEnabled(true);
		}
	}
	
	private void ResetTurrets()
	{
		for (int i = 0; i < turretArray.Length; i++)
		{
			Enemy_Turret turretScript = turretArray[i];
			turretScript.ResetTurret();
		}
	}
	
	private void ResetMaterial()
	{
	}
	
	public void SetSpeed(float thisSpeed)
	{
		this.movementSpeed = thisSpeed;
	}
	
	public override void SpawnProcess()
	{
		ResetTurrets();
	}
	
	/// <summary>
	/// Resets the turrets, then moves the ship to the point returned by
	/// WillUtils.GetNewPositionNearPlayer with the arguments 30 and 50.
	/// </summary>
	public override void RushPlayer()
	{
		SpawnProcess();
		
		Vector3 rushPosition = WillUtils.GetNewPositionNearPlayer(playerShip.transform, 30, 50);
	    thisTransform.position = rushPosition;
	}
}
