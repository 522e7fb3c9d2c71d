/*
 * Tracks how long the player has gone without any live enemy within 25 units, and puts the parent
 * Level into rush mode once that lull passes 5 seconds. Start caches the game manager, the player
 * ship and the nine spawners read from the Level component on the parent transform. Update then
 * runs the check every frame by asking each spawner for its active enemies and measuring their
 * distance to the player. The timer advances by enemy delta time, so it follows the game's own
 * clock rather than real time.
 */
using UnityEngine;

public class ContinuityManager : MonoBehaviour {

	private float engagementDistance = 25f;
	private float timeSinceEngagement;
	private float allowedTimeSinceEngagement = 5f;
	
	private Game_Manager gameManager;
	private Level thisLevel;
	private Transform playerTransform;
	
	private Enemy_Spawner mineSpawner;
	private Enemy_Spawner bigShooterSpawner;
	private Enemy_Spawner bigMineSpawner;
	private Enemy_Spawner chaserSpanwer;
	private Enemy_Spawner gunshipSpawner;
	private Enemy_Spawner orbiterSpawner;
	private Enemy_Spawner saucerSpawner;
	private Enemy_Spawner shooterSpawner;
	private Enemy_Spawner spinnerSpawner;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>();
		playerTransform = GameObject.FindGameObjectWithTag("PlayerShip").transform;
		thisLevel = WillUtils.GetParentTransform(transform).GetComponent<Level>();
		mineSpawner = thisLevel.mineSpawner;
		bigShooterSpawner = thisLevel.bigShooterSpawner;
		bigMineSpawner = thisLevel.bigMineSpawner;
		chaserSpanwer = thisLevel.chaserSpawner;
		gunshipSpawner = thisLevel.gunshipSpawner;
		orbiterSpawner = thisLevel.orbiterSpawner;
		saucerSpawner = thisLevel.saucerSpawner;
		shooterSpawner = thisLevel.shooterSpawner;
		spinnerSpawner = thisLevel.spinnerSpawner;
	}
	
	void Update () {
		CheckLastEngagement();
	}
	
	/// <summary>
	/// An enemy in range resets the timer to zero and turns rush off; otherwise the timer grows.
	/// Rush is set again on every frame that the timer stays above the limit, for example from 5.1
	/// seconds without contact onward.
	/// </summary>
	private void CheckLastEngagement(){
		if(!IsPlayerEngaged()){
			timeSinceEngagement += gameManager.GetGameTime().GetEnemyDeltaTime();
		}else{
			timeSinceEngagement = 0;
			if(thisLevel.IsRush()){
				thisLevel.SetRush(false);
			}
		}
		if(timeSinceEngagement > allowedTimeSinceEngagement){
			thisLevel.SetRush (true);
		}
	}
	
	/// <summary>
	/// Stops at the first spawner with an enemy in range, so later spawners are not scanned that
	/// frame.
	/// </summary>
	private bool IsPlayerEngaged(){
		if (IsEnemyTypeEngaged (mineSpawner)) {return true;}
		if (IsEnemyTypeEngaged (bigShooterSpawner)) {return true;}
		if (IsEnemyTypeEngaged (bigMineSpawner)) {return true;}
		if (IsEnemyTypeEngaged (chaserSpanwer)) {return true;}
		if (IsEnemyTypeEngaged (gunshipSpawner)) {return true;}
		if (IsEnemyTypeEngaged (orbiterSpawner)) {return true;}
		if (IsEnemyTypeEngaged (saucerSpawner)) {return true;}
		if (IsEnemyTypeEngaged (shooterSpawner)) {return true;}
		if (IsEnemyTypeEngaged (spinnerSpawner)) {return true;}
		return false;
	}
	
	private bool IsEnemyTypeEngaged(Enemy_Spawner thisSpawner){
		// With no player ship, every spawner counts as engaged, which keeps the timer at zero and
		// rush off.
		if(playerTransform == null){return true;}
		GameObject[] activeEnemies = thisSpawner.GetAciveEnemies();
		foreach(GameObject enemy in activeEnemies){
			Transform thisTransform = enemy.transform;
			float distance = Vector3.Distance (playerTransform.position, thisTransform.position);
			if (distance < engagementDistance) {
				return true;
			}
		}
		return false;
	}
}
