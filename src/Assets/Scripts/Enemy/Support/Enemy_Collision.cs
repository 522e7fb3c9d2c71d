/*
 * Shared base for enemy hit handling. Awake caches the game manager, the player ship, the parent
 * transform and the renderer's starting color. OnTriggerEnter counts player projectile hits down
 * and flashes on hits that do not kill. On a kill it sets isDestroyed, scores, counts the kill and
 * may drop a power-up. Subclasses set scoreValue and hit points in Start, watch isDestroyed in
 * their own Update to run DestroyProcess, and call ResetVariables before reuse. Scores double near
 * the player and scale with the difficulty level found under the parent.
 */
using UnityEngine;
using System.Collections;

public abstract class Enemy_Collision : MonoBehaviour {
	public float hitSoundVolume = 0.2f;
	public GameObject meshedObject;
	public AudioClip hitSound;

	public Color flashColor;
	public Color sparkTrailColor;

	public bool isLargeExplosion = false;

	protected Game_Manager gameManager;
	protected Transform thisTransform;
	protected Renderer thisRenderer;
	
	protected Transform playerShipTransform;
	
	protected bool isDestroyed = false;

	protected int scoreValue;
	protected int initialHitPoints;
	protected int hitPoints;

	protected Color normalColor;

	// Use this for initialization
	void Start () {
	}

	void Awake(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").
			GetComponent<Game_Manager>();

		playerShipTransform = gameManager.getPlayerShip().transform;

		// thisTransform is the parent transform, so score distance, the power-up bounds check and
		// sparks use the whole enemy's position, not this collider's.
		thisTransform = WillUtils.GetParentTransform(this.transform);

		// meshedObject lets a collider whose mesh sits on another object flash that object's
		// renderer.
		if(meshedObject != null){
			thisRenderer = meshedObject.renderer;
		}
		else{
			thisRenderer = this.gameObject.renderer;
		}

			//Needed for objectFlash color to reset back to a normal color.
		if(thisRenderer != null){
			// The color is captured here once, so ObjectFlash and ResetVariables always restore
			// this starting color.
			normalColor = thisRenderer.material.color;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider thisCollider){
		// The isDestroyed check stops projectiles from scoring again while the death effect plays;
		// a projectile that hits is deactivated so it does not pass through.
		if(thisCollider.gameObject.tag == "PlayerProjectile" && !isDestroyed){
			//Handle collision with player bolt
			Projectile projectileCollision = thisCollider.gameObject.GetComponent<Projectile>();
			if(projectileCollision != null){
				projectileCollision.CollisionEvent(this.transform);
				thisCollider.gameObject.SetActive(false);
			}

			// With SetupHitPoints(1), the first hit drops hitPoints to 0 and goes straight to the
			// kill branch.
			hitPoints--;

			if(hitPoints > 0){
				//Hit, but not dead
				if(hitSound != null && this.gameObject.audio != null){
					//fancy tuning shift
					audio.pitch = Random.Range(0.97f, 1.03f);
					audio.PlayOneShot(hitSound, hitSoundVolume); 
				}

				if(thisRenderer != null){
					StartCoroutine(ObjectFlash(0.05f));
				}
			}
			else{
				isDestroyed = true;
				SetScore();

				gameManager.AddKilled();
				DropPowerUp();
			}
		}

		// Ship contact marks the enemy destroyed without touching hit points. Points and sparks
		// are awarded only while the player is invincible, with no kill count or power-up.
		if(thisCollider.gameObject.tag == "PlayerShip"){
			isDestroyed = true;

			//Handle the bonus points because I killed it with collision.
			if(gameManager.GetPlayerAttributes().IsInvincible()){
				SetScore();
				DeploySparks();
			}

		}
	}

	protected void SetScore(){
		// Computed before the early return; nothing is scored if the player ship is gone or
		// inactive.
		int adjustedScoreValue = GetAdjustedScore();
		
		if(playerShipTransform == null || !playerShipTransform.gameObject.activeSelf){
			return;
		}
		
		float distance = Vector3.Distance(playerShipTransform.position, thisTransform.position);
		
		// Inside the bonus distance the adjusted score is doubled, for example 600 becomes 1200. A
		// close-range kill is counted and a pooled bonus label is shown at the enemy's position.
		if(distance <= gameManager.GetPointBonusDistance()){
			
			gameManager.increaseScore(adjustedScoreValue * 2);
			gameManager.AddCloseRangeKill();
			
			GameObject scoreBonusLabelObject = GameObject.FindGameObjectWithTag("MasterObjectPool").
				GetComponent<Master_Object_Pool>().GetScoreBonusLabelPool().requestObject();
			
			Score_Bonus_Label_Behavior scoreBonusLabel = scoreBonusLabelObject.GetComponent<Score_Bonus_Label_Behavior>();
			scoreBonusLabel.gameObject.SetActive(true);
			scoreBonusLabel.ShowLabel(thisTransform.position);
		}
		else{
			gameManager.increaseScore(adjustedScoreValue);
		}
	}

	/// <summary>
	/// Subclasses call this before deactivating, so a pooled enemy comes back with full hit points
	/// and its normal color.
	/// </summary>
	protected void ResetVariables(){
		isDestroyed = false;
		hitPoints = initialHitPoints;

		if(thisRenderer != null){
			thisRenderer.material.color = normalColor;
		}
	}

	public abstract void DestroyProcess();

	/// <summary>
	/// Both values are set so ResetVariables can restore the starting count later.
	/// </summary>
	protected void SetupHitPoints(int hitPoints){
		this.initialHitPoints = hitPoints;
		this.hitPoints = initialHitPoints;
	}

	private IEnumerator ObjectFlash(float waitSeconds){
		// Each flash restores normalColor, so overlapping flashes do not leave the material stuck
		// on flashColor.
		thisRenderer.material.color = flashColor;
		yield return new WaitForSeconds(waitSeconds);
		thisRenderer.material.color = normalColor;
	}

	private int GetAdjustedScore(){

		// Looks under the parent for an Enemy_Difficulty, and the score rises 5% per level. For
		// example, a 500-point chaser at level 4 gives 500 × 1.2 = 600. A fractional result is
		// truncated by the int cast.
		if(WillUtils.GetParentTransform(this.transform).GetComponentInChildren<Enemy_Difficulty>() != null){
			int difficultyLevel = WillUtils.GetParentTransform(this.transform).GetComponentInChildren<Enemy_Difficulty>().GetDifficultyLevel();
			
			double increasedBaseScore = scoreValue * (1 + (difficultyLevel * 0.05));
			
			return (int)increasedBaseScore;
		}

		//Score is zero because no difficulty component was found in the tree.
		return 0;
	}

	public int GetHitPoints(){
		return hitPoints;
	}

	private void DropPowerUp(){
		// Power-ups only drop while the parent position is inside the level bounds.
		if(!gameManager.GetLevelBounds().IsWithinBounds(thisTransform.position)){
			return;
		}

		float randomSpawn = Random.Range(0f, 1f);

		// The roll passes when it exceeds 1 minus POWERUP_FREQUENCY, a chance of about
		// POWERUP_FREQUENCY; the game manager can still refuse the drop.
		if(randomSpawn > (1f - PowerupBehavior.POWERUP_FREQUENCY)){
			if(! gameManager.IsPowerUpPossible()){
				return;
			}

			Master_Object_Pool masterObjectPool = GameObject.FindGameObjectWithTag("MasterObjectPool").
				GetComponent<Master_Object_Pool>();

			// Integer Random.Range excludes its upper bound, so the type is 0 to 9.
			int powerUpType = Random.Range(0, 10);
			
			PowerupBehavior powerup =  masterObjectPool.GetPowerUpPool().requestObject(powerUpType).
				gameObject.GetComponent<PowerupBehavior>();
			
			if(powerup == null){
				return;
			}
			
			// The power-up is placed at this collider's own position, and the game manager is told
			// one was issued.
			powerup.gameObject.SetActive(true);
			powerup.PlacePowerUp(this.transform.position);
			gameManager.PowerUpIssued();
		}
	}

	/// <summary>
	/// Emits the same pooled spark burst as Explosion_Behavior, but tinted with this enemy's own
	/// color and placed at the parent's position and rotation.
	/// </summary>
	protected void DeploySparks(){
		GameObject projectileSpark;

		if(isLargeExplosion){
			projectileSpark = GameObject.FindGameObjectWithTag("MasterObjectPool").
				GetComponent<Master_Object_Pool>().GetProjectileSparkLargePool().requestObject();
		}
		else{
			projectileSpark = GameObject.FindGameObjectWithTag("MasterObjectPool").
				GetComponent<Master_Object_Pool>().GetProjectileSparkPool().requestObject();
		}

		if(projectileSpark != null){
			projectileSpark.SetActive(true);
			Generic_Particle_System sparkParticleSystem = projectileSpark.GetComponent<Generic_Particle_System>();
			sparkParticleSystem.SetSubEmittersParticleTint(sparkTrailColor);
			sparkParticleSystem.SetGlowTint(sparkTrailColor);
			sparkParticleSystem.EmitOnce(thisTransform.position, thisTransform.rotation, 2f);
		}
	}
}
