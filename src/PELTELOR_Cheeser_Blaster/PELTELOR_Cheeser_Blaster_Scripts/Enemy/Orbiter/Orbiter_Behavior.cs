/*
 * Drives the orbiter: a looping engine sound, spinning child orbitals, and a cycle of creeping in
 * when close and dashing when far. Each frame Update rotates the orbitals. Then, unless a rush
 * request is consumed, it runs ChasePlayer and turns toward the player. Once the player is beyond
 * closeDistance, ChasePlayer fixes a target 10 units farther along the ray than the player's
 * current distance, plays the dash sound and moves there. On arrival, StopAndWait pauses the chase
 * for one second before the cycle restarts. All movement uses the game's enemy delta time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Orbiter_Behavior : Enemy_Behavior 
{	
	//AUDIO
	public AudioClip engineNoise;
	public float engineVolume;
	
	public AudioClip dashSound;
	public float dashVolume;
	
	//ENEMY BEHAVIOR
	private Transform thisTransform;
	private Transform playerTransform;
	private Game_Manager gameManager;
	private GameTime gameTime;
	
	/// <summary>
	/// Latches true once the player is beyond closeDistance and stays set until StopAndWait clears
	/// it, so a dash carries on even after the orbiter comes back within range.
	/// </summary>
	private bool isMovingFromFar;
	private bool isTargetReached;
	private float turnSpeed = 1.5f;
	
	//THIS EFFECT
	public GameObject[] orbitalArray;
	private float orbitalRotateSpeed = 250f;
	
	/// <summary>
	/// Dash target; Vector3.zero means none is chosen, so a new target and dash sound come only
	/// after StopAndWait or RushPlayer zero it.
	/// </summary>
	private Vector3 farMoveTarget = Vector3.zero;
	
	private float closeDistance = 25.0f;
	private float farSpeed = 35.0f;
	private float closeSpeed = 5.0f;
	
	void Start()
	{
		//setup vars
		gameManager = GameObject.FindGameObjectWithTag("GameManager").
			GetComponent<Game_Manager>();

		gameTime = gameManager.GetGameTime();
		
		playerTransform = GameObject.FindGameObjectWithTag("PlayerShip").transform;
		
		thisTransform = gameObject.transform;
		
		//setup audio
		audio.clip = engineNoise;
		audio.volume = engineVolume;
		audio.loop = true;
	}

	void Update()
	{
		//setup primary audio
		if (!audio.isPlaying)
			audio.Play();

		RotateOrbitals();
		
		// The orbitals keep spinning even with no player, since RotateOrbitals runs before this
		// check.
		if (playerTransform == null) //quit if we dont have a player
			return;

		if (HandleRushing())
			return;

		ChasePlayer();
		
		TurnToPlayer();
	}

	protected override bool HandleRushing ()
	{
		if (isRushingPlayer) {
			isRushingPlayer = false;
			return true;
		}
		return false;
	}
	
	private void RotateOrbitals()
	{
		//rotate all the orbitals to create the appearance of rotation. or some crazy spiral effect thing.
		foreach (GameObject orbital in orbitalArray)
		{
			orbital.transform.Rotate(Vector3.up * gameTime.GetEnemyDeltaTime () *
			                         orbitalRotateSpeed, Space.Self);
		}
	}
	
	private void TurnToPlayer()
	{
		//create a rotation off the fact we are looking at the player.
		Quaternion targetRotation = Quaternion.LookRotation(thisTransform.position - playerTransform.position);
		
		// Smoothly rotate towards the target point.
		Quaternion faceRotation = Quaternion.Slerp (thisTransform.rotation, targetRotation, gameTime.GetEnemyDeltaTime()*turnSpeed);
		
		thisTransform.rotation = faceRotation;
	}
	
	private void ChasePlayer()
	{	
		//jump the orbiter back away from the player
		if (isTargetReached)
			return;
		
		float distanceFromPlayer = Vector3.Distance(thisTransform.position, playerTransform.position);
		
		if ( distanceFromPlayer > closeDistance)
		{
			isMovingFromFar = true;
		}
		else
		{
			// Local back is roughly toward the player once TurnToPlayer has aimed the orbiter, so
			// this closes in at closeSpeed units per second.
			thisTransform.Translate(Vector3.back * gameTime.GetEnemyDeltaTime() * closeSpeed,Space.Self);
		}
		
		//when cleared lets play a dash sound
		if (isMovingFromFar)
		{
			if (farMoveTarget == Vector3.zero)
			{
				Ray ray = WillUtils.DrawNormalizedRay(thisTransform, playerTransform); 
				// Example: at 30 units away the target lies 40 units along the ray.
				farMoveTarget = ray.GetPoint(distanceFromPlayer + 10.0f);
				audio.PlayOneShot(dashSound, dashVolume);
			}
			
			// The 2-unit tolerance means MoveTowards need not land exactly; arrival sets
			// isTargetReached.
			if (Vector3.Distance(thisTransform.position, farMoveTarget) < 2.0f) //if we are close enough to the target.. stop
			{				
				isTargetReached = true;
			}
			else
			{
				MoveToFarTarget(distanceFromPlayer);
			}
		}
		
		// At most one wait starts, because ChasePlayer returns early while isTargetReached is true
		// and only StopAndWait clears it.
		if (isTargetReached)
			StartCoroutine(StopAndWait(1.0f)); 
	}
	
	private void MoveToFarTarget(float distanceFromPlayer)
	{
		// Beyond 40 units the dash runs 1.5 times faster, e.g. a farSpeed of 35 gives 52.5 units
		// per second.
		if (distanceFromPlayer > 40.0f)
		{
			thisTransform.position = Vector3.MoveTowards(thisTransform.position, farMoveTarget, farSpeed *1.5f * gameTime.GetEnemyDeltaTime()); 
		}
		else
		{
			thisTransform.position = Vector3.MoveTowards(thisTransform.position, farMoveTarget, farSpeed * gameTime.GetEnemyDeltaTime()); 
		}
	}
	
	IEnumerator StopAndWait(float waitTime)
	{
		yield return new WaitForSeconds(waitTime); //stop and wait for  x seconds
		
		// Clearing all three lets the next ChasePlayer measure distance afresh and pick a new
		// target.
		farMoveTarget = Vector3.zero;
		isTargetReached = false;	
		isMovingFromFar = false;
	}
	
	public override void SpawnProcess ()
	{
		foreach (GameObject orbital in orbitalArray) 
		{
			orbital.SetActive(true);
		}
	}
	
	public void SetCloseSpeed(float thisCloseSpeed)
	{
		closeSpeed = thisCloseSpeed;
	}
	
	public void SetFarSpeed(float thisFarSpeed)
	{
		farSpeed = thisFarSpeed;
	}
	
	public void SetOrbitalSpeed(float thisOrbitalSpeed)
	{
		orbitalRotateSpeed = thisOrbitalSpeed;
	}
	
	public void SetTurnSpeed(float thisTurnSpeed)
	{
		turnSpeed = thisTurnSpeed;
	}
	
	public override void RushPlayer ()
	{
		// Dropping the dash state makes the orbiter re-evaluate the chase from its new position.
		isMovingFromFar = false;
		farMoveTarget = Vector3.zero;
		
		Vector3 newPosition = WillUtils.GetNewPositionNearPlayer (playerTransform, 30.0f, 50.0f);
		thisTransform.position = newPosition;
	}

}
