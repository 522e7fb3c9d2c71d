/*
 * Moves a warship toward the player's ship and asks the main camera for height 40 once per spawn.
 * Start caches references and configures the turrets, then each Update slerps the rotation and
 * steps toward the player on the enemy clock. SpawnProcess resets the turrets and re-arms the
 * camera request, and RushPlayer also repositions the ship near the player.
 */
using UnityEngine;

public class Warship_Behavior : Enemy_Behavior {
	
	// Public
	public Enemy_Turret[] turretArray;
	public LaserTracker[] laserArray;
	
	// Private
	private Transform thisTransform;
	private Transform playerShip;
	private Camera_Behavior cameraBehavior;
	private GameTime gameTime;
	private bool isCameraZoomedOut;
	
	private float targetingRange = 65.0f;
	private float movementSpeed = 5.5f;
	private float rotationSpeed = 1.0f;
	private float cameraZoomOutHeight = 40.0f;
	private float fastChaseDistance = 100.0f;
	
	void Start () {
		
		// Initialize private variables
		thisTransform = transform;
		playerShip = GameObject.FindGameObjectWithTag("PlayerShip").GetComponent<Transform>();
		cameraBehavior = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera_Behavior>();
		gameTime = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>().GetGameTime();
		
		// Setup turret firing order
		InitializeTurrets();
	}
	
	void Update () {
		
		if(playerShip == null) return;
		if(HandleRushing()) return;
		// The flag makes the height request once per spawn. If the camera already sits at 40, the
		// flag stays false and the height is compared again every frame.
		if(!isCameraZoomedOut)	CheckCameraHeight();		
		MoveToPlayer();
	}
	
	protected override bool HandleRushing(){
		// A set rush flag costs exactly one frame of movement and is then cleared.
		if(isRushingPlayer){
			isRushingPlayer = false;
			return true;
		}
		
		return false;
	}
	
	private void CheckCameraHeight(){
		
		if(cameraBehavior.GetHeight() != cameraZoomOutHeight){
			isCameraZoomedOut = true;
			cameraBehavior.ChangeHeight(cameraZoomOutHeight, 6.0f);
		}
	}
	
	private void MoveToPlayer(){
		
		RotateShip();
		Vector3 playerPosition = playerShip.transform.position;
		float distance = Vector3.Distance(thisTransform.position,playerPosition);
		
		// Beyond 100 units the step is ten times larger: at speed 5.5 and delta 0.02 that is 1.1
		// units a frame instead of 0.11.
		if(distance > fastChaseDistance){
			thisTransform.position = Vector3.MoveTowards(thisTransform.position,playerPosition,movementSpeed*gameTime.GetEnemyDeltaTime()*10);
		}
		else{
			thisTransform.position = Vector3.MoveTowards(thisTransform.position,playerPosition,movementSpeed*gameTime.GetEnemyDeltaTime());
		}
	}
	
	private void RotateShip(){
		
		Quaternion lookRotation = Quaternion.LookRotation(thisTransform.position-playerShip.position);
		Quaternion turnRotation = Quaternion.Slerp(thisTransform.rotation,lookRotation, gameTime.GetEnemyDeltaTime()*rotationSpeed);
		thisTransform.rotation = turnRotation;
	}

	public Enemy_Turret[] GetTurretArray(){
		return turretArray;
	}
	
	private void InitializeTurrets(){
		
		for (int i = 0; i < turretArray.Length; i++) {
			Enemy_Turret turret = turretArray[i];
			turret.SetMinimumFireDistance(targetingRange);
			turret.SetFirePattern(Enemy_Turret.QUAD_FIRE);
			turret.SetEnabled(true);
			
			// Every turret first gets QUAD_FIRE, and then turret 0 alone is switched to
			// SINGLE_FIRE.
			if(i == 0){
				turret.SetFirePattern(Enemy_Turret.SINGLE_FIRE);
			}
		}
	}
	
	private void ResetTurrets(){
		for (int i = 0; i < turretArray.Length; i++) {
			Enemy_Turret turret = turretArray[i];
			turret.ResetTurret();
		}
	}
	
	public void SetSpeed(float thisSpeed){
		movementSpeed = thisSpeed;
	}
	
	public override void SpawnProcess(){
		ResetTurrets();
		isCameraZoomedOut = false;
	}
	
	public override void RushPlayer(){
		SpawnProcess();
		var spawnPosition = WillUtils.GetNewPositionNearPlayer(playerShip.transform, 40f, 50f);
		thisTransform.position = spawnPosition;
	}
}
