/*
 * Moves a spinner enemy after the player's ship. Each Update picks a pursuit point when one is
 * needed, steps toward it at baseSpeed, sways childTransform on a sine wave and turns the ship.
 * References come from the Game_Manager in Start, and all motion runs on the enemy clock from
 * GameTime. Speed is set from outside through SetSpeed and zeroed by ResetSpeed.
 */
using UnityEngine;

public class Spinner_Behavior : Enemy_Behavior{
	
	// Public
	public Transform childTransform;

	// Private 
	private Transform playerShipTransform;
	private Transform thisTransform;
	private GameTime gameTime;
	private Game_Manager gameManager;

	private float waveIndex;
	private float waveZPos;
	private float oscillateTime;
	
	private Vector3 pursuitVector = Vector3.zero;	private float baseSpeed = 5.0f;	private float targetingLeadDistance = 10.0f;	private float turnSpeed = 1.0f;
	private float wigglePeriod = 1.0f;
	private float wiggleLength = 10.0f;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>();
		playerShipTransform = gameManager.getPlayerShip().transform;
		gameTime = gameManager.GetGameTime();
		thisTransform  = gameObject.transform;
	}	
	
	void Update () {
		// Move enemy ship
		if(HandleRushing())	return;
		// Zero marks an unset phase. The random 0 to 5 offset staggers the sway of different
		// spinners, and ResetFireTime clears the value so a fresh offset is drawn.
		if(oscillateTime == 0) oscillateTime = gameTime.GetEnemyTime()+Random.Range(0f,5f);
		ChasePlayer();
	}
	
	protected override bool HandleRushing(){
		if(isRushingPlayer){
			isRushingPlayer = false;
			return true;
		}
		
		return false;
	}
	
	private void ChasePlayer(){
		
		if(playerShipTransform == null){
			return;
		}
		
		TargetPlayer();
		MoveToPlayer();
		RotateToPlayer();
	}
	
	private void RotateToPlayer(){
		
		Quaternion lookRotation = Quaternion.LookRotation(thisTransform.position-playerShipTransform.position);
		Quaternion turnRotation = Quaternion.Slerp(thisTransform.rotation,lookRotation, gameTime.GetEnemyDeltaTime()*turnSpeed);
		thisTransform.rotation = turnRotation;
	}
	
	private void MoveToPlayer(){
		// The step is capped at baseSpeed times the enemy delta, for example 5 × 0.02 = 0.1 units
		// a frame.
		thisTransform.position = Vector3.MoveTowards(thisTransform.position, pursuitVector, baseSpeed*gameTime.GetEnemyDeltaTime());
		OsciallateChildObject();
	}
	
	private void OsciallateChildObject(){
		
		// With wigglePeriod 1 and wiggleLength 10, x swings between -10 and 10 and repeats every
		// 2π ≈ 6.28 seconds of enemy time.
		float xPos = Mathf.Sin((gameTime.GetEnemyTime()-oscillateTime)*wigglePeriod)*wiggleLength;
		childTransform.localPosition = new Vector3(xPos, 0, 0);
	}
	
	private void TargetPlayer(){
		
		float distanceToPursuit = Vector3.Distance(thisTransform.position, pursuitVector);
		
		// Vector3.zero means no target yet, and a new point is also taken once the ship is within
		// 1 unit of the old one. With the player 30 units away, the new point lies 40 units along
		// the ray.
		if(pursuitVector == Vector3.zero || distanceToPursuit < 1.0f){
			Ray enemyRay = WillUtils.DrawNormalizedRay(thisTransform, playerShipTransform);
			float distanceToPlayer = Vector3.Distance(thisTransform.position, playerShipTransform.position);
			pursuitVector = enemyRay.GetPoint(distanceToPlayer+targetingLeadDistance);
		}
	}
	
	public void ResetFireTime(){
		oscillateTime = 0.0f;
	}
	
	public void ResetSpeed(){
		baseSpeed = 0.0f;
	}
	
	public void SetSpeed(float speed){
		baseSpeed = speed;
	}
	
	public override void SpawnProcess(){
		pursuitVector = Vector3.zero;
	}
	
	public override void RushPlayer(){
		SpawnProcess();
		Vector3 spawnPosition = WillUtils.GetNewPositionNearPlayer(playerShipTransform, 30f, 50f);
		thisTransform.position = spawnPosition;
	}
}
