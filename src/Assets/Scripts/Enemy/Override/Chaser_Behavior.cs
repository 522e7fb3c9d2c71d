/*
 * Moves the chaser toward the player ship. Each frame it slerps its rotation to face away from the
 * ship and translates along its local back axis, which carries it toward the ship. RushPlayer
 * teleports it near the player. If the inherited isRushingPlayer flag is set, the next Update
 * clears it and skips movement for that frame. Chaser_Collision turns chasing off through
 * SetChasing while the explosion plays.
 */
using UnityEngine;

public class Chaser_Behavior : Enemy_Behavior {

	private Transform thisTransform;
	private GameObject playerShip;
	private Game_Manager gameManager;
	private GameTime gameTime;

	private float speed = 25f;
	private float closeRange = 10f;
	private float farTurnSpeed = 2f;
	private float nearTurnSpeed = 2f;
	private float turnSpeed = 2f;

	private bool isChasing = true;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").
			GetComponent<Game_Manager>();
		
		playerShip = gameManager.getPlayerShip();
		
		gameTime = gameManager.GetGameTime();
		thisTransform = this.gameObject.transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Runs before the other checks, so a set rush flag is cleared even while chasing is off.
		if(HandleRushing()){
			return;
		}
		
		if(!isChasing){
			return;
		}
		
		if(playerShip == null){
			return;
		}
		
		TurnShip();
		ChasePlayer();
	}

	protected override bool HandleRushing(){
		if(isRushingPlayer){
			//Overriding the need to spawn out of bounds
			isRushingPlayer = false;
			return true;
		}

		return false;
	}
	
	private void ChasePlayer(){
		if(playerShip == null){
			return;
		}
		
		thisTransform.Translate(Vector3.back * gameTime.GetEnemyDeltaTime() * speed);
	}
	
	public override void SpawnProcess(){
		
	}
	
	private void TurnShip(){
		Vector3 playerShipPosition = playerShip.transform.position;
		
		//Target is too low
		if(playerShipPosition.y < 6f){
			return;
		}
		
		float distance = Vector3.Distance(thisTransform.position, playerShipPosition);
		
		
		// nearTurnSpeed and farTurnSpeed both default to 2, so this choice only matters if those
		// values differ.
		if(distance < closeRange){
			turnSpeed = nearTurnSpeed;
		}
		else{
			turnSpeed = farTurnSpeed;
		}
		
		Quaternion targetRotation =  
			Quaternion.LookRotation(thisTransform.position - playerShip.transform.position);

		// Slerp by delta times turnSpeed: at 60 fps with turnSpeed 2 it covers about 3% of the
		// remaining angle each frame, easing in rather than snapping.
		Quaternion turnRotation = Quaternion.Slerp(thisTransform.rotation, targetRotation, 
		                                       gameTime.GetEnemyDeltaTime() * turnSpeed);
		
		thisTransform.rotation = turnRotation;
	}
	
	public void SetChasing(bool thisBool){
		isChasing = thisBool;
	}

	public override void RushPlayer(){
		// Moves the chaser to the position returned by WillUtils.GetNewPositionNearPlayer with 30
		// and 50; its rotation is left unchanged.
		Vector3 newPosition = WillUtils.GetNewPositionNearPlayer(playerShip.transform, 
		                                                         30f, 
		                                                         50f);
		thisTransform.position = newPosition;
	}
}
