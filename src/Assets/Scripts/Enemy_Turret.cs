/*
 * Aims and fires pooled projectiles at the player from a turret that is a child of an enemy.
 * Update turns the optional turret mesh. When the player is in range, the turret is configured and
 * the cooldown has passed, Update sets isTargeting and starts DelayedFireBurst, which locks an aim
 * point, waits, then fires a burst through FireProjectile. FireProjectile picks the origin through
 * GetProjectileOrigin, works out the rotation, fires one of four spread patterns, plays the firing
 * sound and restarts the cooldown. isTargeting stays true for the whole burst, so bursts never
 * overlap.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Turret : MonoBehaviour 
{
	/// <summary>
	/// Pattern values that match the cases of the switch in FireProjectile; they are passed to
	/// SetFirePattern.
	/// </summary>
	public static int SINGLE_FIRE = 0;
	public static int DUAL_FIRE = 1;
	public static int TRIPLE_FIRE = 2;
	public static int QUAD_FIRE = 3;
	
	public Generic_Pool projectilePool;
	public AudioClip firingSound;
	public float firingVolume = 0.25f;
	
	public bool isFireFromTurretPosition;
	public bool isLeadTargeting;
	public bool isFiresStraightAhead;
	public bool isConstantlyTracking;
	/// <summary>
	/// Distance along the aiming ray at which projectiles appear, used by GetProjectileOrigin.
	/// </summary>
	public float spawnDistance;
	
	private GameTime gameTime;
	private float nextShot;
	/// <summary>
	/// Seconds of game time from the last shot of a burst to the earliest next burst.
	/// </summary>
	private float fireRate = 0.25f;
	
	private Transform playerTransform;
	private Transform enemyTransform;
	private Transform turretTransform;
	public Transform turretMeshTransform;
	
	private bool isEnabled;
	private float projectileSpeed;
	private float minimumPlayerDistance;
	private bool isTargeting;
	/// <summary>
	/// Player position from the last Update that got past every check; TargetPlayer compares
	/// against it to estimate per-frame movement for lead aiming.
	/// </summary>
	private Vector3 previousPlayerPosition;
	
	/// <summary>
	/// Drawn once per turret in Start, so turrets on the same enemy lead by different amounts.
	/// </summary>
	private float randomLeadDivisor;
	private float targetingDelay = 0.4f;
	
	/// <summary>
	/// Each burst fires burstRate plus one shots, spread over burstTime seconds; see
	/// DelayedFireBurst.
	/// </summary>
	private int burstRate = 1;
	private float burstTime = 1f;
	
	private int firePattern = 0;
	
	void Start () 
	{
		playerTransform = GameObject.FindGameObjectWithTag("PlayerShip").GetComponent<Transform>();
		gameTime = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>().GetGameTime();
		enemyTransform = WillUtils.GetParentTransform(this.transform).gameObject.transform;
		turretTransform = this.transform;
		
		randomLeadDivisor = Random.Range(3.75f, 5.5f);
	}
	
	/// <summary>
	/// The turret turns every frame, even mid-burst. The range, configuration and cooldown checks
	/// run only when no burst is in progress.
	/// </summary>
	private void Update()
	{
		if (gameTime.IsPaused() || gameTime.GetEnemyDeltaTime() == 0)
			return;
			
		if (playerTransform == null)
			return;
		
		TurnTurret();
		
		if (isTargeting)
			return;

		if (!IsPlayerWithinRange())
			return;
		
		// A projectile speed or fire distance still at zero means the setters have not configured
		// the turret, so it does not fire.
		if (projectileSpeed == 0 || minimumPlayerDistance == 0)
			return;
		
		if (gameTime.GetTime() >= nextShot)
		{
			isTargeting = true;
			// The coroutine runs up to its first yield inside StartCoroutine, so TargetPlayer
			// still sees the previousPlayerPosition stored before this frame.
			StartCoroutine(DelayedFireBurst(targetingDelay, burstRate, burstTime));
		}
		
		// Recorded last, so the next frame's lead calculation measures one frame of player
		// movement.
		previousPlayerPosition = playerTransform.position;
	}
	
	private IEnumerator DelayedFireSingle(float secondsToWait)
	{	
		Vector3 targetVector = TargetPlayer();
		
		while (gameTime.IsPaused())
			yield return new WaitForFixedUpdate();
			
		yield return new WaitForSeconds(secondsToWait);
		
		FireProjectile(targetVector);
		isTargeting = false;
	}
	
	/// <summary>
	/// The aim point is taken before the targeting delay, so a moving player can leave it. After
	/// secondsToWait, burstSize + 1 shots go out, each preceded by burstTime / burstSize seconds.
	/// Example: burstSize 5 and burstTime 1 give 6 shots 0.2 s apart after a 0.4 s delay.
	/// WaitForSeconds counts Unity time, while gameTime pauses are waited out separately before
	/// each shot.
	/// </summary>
	private IEnumerator DelayedFireBurst(float secondsToWait, int burstSize, float burstTime)
	{		
		Vector3 targetVector = TargetPlayer();
		
		yield return new WaitForSeconds(secondsToWait);
		
		// A burst size of zero skips the division and fires a single shot with no gap.
		float burstTimeDelay = burstSize == 0 ? 0 : burstTime / burstSize;
		
		for (int i = 0; i < burstSize + 1; i++) // i = 0 means single shot
		{
			yield return new WaitForSeconds(burstTimeDelay);
			
			while (gameTime.IsPaused())
				yield return new WaitForFixedUpdate();
				
			FireProjectile(targetVector);
		}
		
		// Cleared only after the whole burst, which lets Update schedule the next one.
		isTargeting = false;
	}
	
	/// <summary>
	/// Returns the aim point in one of three ways. With isFiresStraightAhead, it is a point one
	/// unit along WillUtils.DrawRayFromTransform(turret, Vector3.back). Without lead targeting, it
	/// is the player's x and z at the turret's height. Otherwise it is a point led from the player.
	/// </summary>
	private Vector3 TargetPlayer()
	{
		if (isFiresStraightAhead)
		{
			Ray straightAheadRay = WillUtils.DrawRayFromTransform(turretTransform, Vector3.back);
			return straightAheadRay.GetPoint(1);
		}
	
		if (!isLeadTargeting)
			return new Vector3(playerTransform.position.x, turretTransform.position.y, playerTransform.position.z);
	
		// Distance moved since previousPlayerPosition, which is movement per frame rather than
		// speed per second.
		float playerVelocity = Vector3.Distance(previousPlayerPosition, playerTransform.position);
		
		Ray downRay = WillUtils.DrawRayFromTransform(playerTransform, Vector3.down);
		// The lead distance is that movement divided by the random divisor. Example: 1.2 units
		// moved with a divisor of 4 puts the point 0.3 units along the ray, before its height is
		// replaced with the turret's.
		Vector3 endVector = downRay.GetPoint(playerVelocity/randomLeadDivisor);
		endVector = new Vector3(endVector.x, turretTransform.position.y, endVector.z);
		
		return endVector;
	}
	
	/// <summary>
	/// Measures from the spawn point, spawnDistance toward the player, rather than from the turret
	/// itself.
	/// </summary>
	private bool IsPlayerWithinRange()
	{
		Vector3 playerPosition = playerTransform.position;
		Vector3 firePosition = GetProjectileOrigin(playerPosition);
		
		if (Vector3.Distance(playerPosition, firePosition) > minimumPlayerDistance)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// Straight-ahead and constantly tracking turrets re-aim at every shot; the others keep the
	/// point locked when the burst began. A disabled turret or a missing player fires nothing and
	/// leaves nextShot unchanged.
	/// </summary>
	private void FireProjectile(Vector3 targetVector)
	{		
		if (!isEnabled) return;
		
		if (playerTransform == null) return;
		
		if (isConstantlyTracking || isFiresStraightAhead)
			targetVector = TargetPlayer();
		
		Vector3 firePosition = GetProjectileOrigin(targetVector);
		
		Quaternion turretRotation;
		
		// The rotation points toward the target from the same origin that GetProjectileOrigin uses
		// for its ray.
		if (isFireFromTurretPosition)
		turretRotation = Quaternion.LookRotation(targetVector - turretTransform.position);
		
		else
		turretRotation = Quaternion.LookRotation(targetVector - enemyTransform.position);
		
		// A firePattern outside 0 to 3 matches no case and spawns nothing, but the sound still
		// plays and the cooldown still restarts.
		switch (firePattern)
		{
			case 0: // Single
				FireSingle(firePosition, turretRotation);
				break;
			
			case 1: // Dual
				FireDual(firePosition, turretRotation);
				break;
			
			case 2: // Triple
				FireTriple(firePosition, turretRotation);
				break;
			
			case 3: // Quad
				FireQuad(firePosition, turretRotation);
				break;
		}
		
		// Uses the AudioSource on this object; the pitch varies by up to 5 percent per shot.
		audio.pitch = Random.Range(0.95f, 1.05f);
		audio.PlayOneShot(firingSound, firingVolume);
		nextShot = gameTime.GetTime() + fireRate;
	}
	
	/// <summary>
	/// Moves the target to the player's height and builds a ray toward it with
	/// WillUtils.DrawNormalizedRay, starting from the turret or the enemy root. The origin is the
	/// point spawnDistance along that ray.
	/// </summary>
	private Vector3 GetProjectileOrigin(Vector3 targetVector)
	{
		// Limit targetVector to the mesh
		Vector3 limitedTargetVector = new Vector3(targetVector.x, playerTransform.position.y, targetVector.z);
		
		Ray targetRay;
		
		if (isFireFromTurretPosition)
		targetRay = WillUtils.DrawNormalizedRay(turretTransform.position, limitedTargetVector);
		
		else
		targetRay = WillUtils.DrawNormalizedRay(enemyTransform.position, limitedTargetVector);
		
		Vector3 firePosition;
		
		if (isFireFromTurretPosition)
		firePosition = targetRay.GetPoint(spawnDistance);
		
		else
		firePosition = targetRay.GetPoint(spawnDistance);
		
		return firePosition;
	}
	
	/// <summary>
	/// Each fire method resets the projectile's start position and sets its speed before placing,
	/// rotating and activating it.
	/// </summary>
	private void FireSingle(Vector3 firePosition, Quaternion thisQuaternion)
	{
		GameObject projectileA = projectilePool.requestObject();
		
		if (projectileA == null) return;
		
		Enemy_Projectile projectileScriptA = projectileA.GetComponent<Enemy_Projectile>();
		projectileScriptA.ResetStartPosition();
		projectileScriptA.SetSpeed(projectileSpeed);
		
		projectileScriptA.transform.position = firePosition;
		projectileScriptA.transform.rotation = thisQuaternion;
		projectileA.SetActive(true);
	}
	
	/// <summary>
	/// The multi-shot patterns request all their projectiles first; if any request returns null,
	/// none is placed or activated.
	/// </summary>
	private void FireDual(Vector3 firePosition, Quaternion thisQuaternion)
	{
		GameObject projectileA = projectilePool.requestObject();
		GameObject projectileB = projectilePool.requestObject();
		
		if (projectileA == null || projectileB == null) return;
		
		Enemy_Projectile projectileScriptA = projectileA.GetComponent<Enemy_Projectile>();
		Enemy_Projectile projectileScriptB = projectileB.GetComponent<Enemy_Projectile>();
		
		projectileScriptA.ResetStartPosition();
		projectileScriptB.ResetStartPosition();
		
		projectileScriptA.SetSpeed(projectileSpeed);
		projectileScriptB.SetSpeed(projectileSpeed);
		
		projectileA.transform.position = firePosition;
		projectileA.transform.rotation = thisQuaternion;
		// A moves 2 units left in its own frame and B is placed 5 units to A's right, so they sit
		// at -2 and +3 from firePosition.
		projectileA.transform.Translate(new Vector3(-2, 0, 0), Space.Self);
		
		Vector3 rightProjectilePosition = projectileScriptA.transform.TransformPoint(5, 0, 0);
		projectileB.transform.position = rightProjectilePosition;
		projectileB.transform.rotation = thisQuaternion;
		
		projectileA.SetActive(true);
		projectileB.SetActive(true);
	}
	
	private void FireTriple(Vector3 firePosition, Quaternion thisQuaternion)
	{
		GameObject projectileA = projectilePool.requestObject();
		GameObject projectileB = projectilePool.requestObject();
		GameObject projectileC = projectilePool.requestObject();
		
		if (projectileA == null || projectileB == null || projectileC == null) return;
		
		projectileA.GetComponent<Enemy_Projectile>().ResetStartPosition();
		projectileB.GetComponent<Enemy_Projectile>().ResetStartPosition();
		projectileC.GetComponent<Enemy_Projectile>().ResetStartPosition();
		
		projectileA.GetComponent<Enemy_Projectile>().SetSpeed(projectileSpeed);
		projectileB.GetComponent<Enemy_Projectile>().SetSpeed(projectileSpeed);
		projectileC.GetComponent<Enemy_Projectile>().SetSpeed(projectileSpeed);
		
		projectileA.transform.position = firePosition;
		projectileA.transform.rotation = thisQuaternion;
		
		// B and C sit 2 units to either side of A and 2 back along A's local z, each yawed 10
		// degrees in opposite directions; A stays on the firing line.
		Vector3 middleProjectilePosition = projectileA.transform.TransformPoint(-2, 0, -2);
		projectileB.transform.position = middleProjectilePosition;
		projectileB.transform.rotation = thisQuaternion;
		projectileB.transform.Rotate(Vector3.down * 10, Space.Self);
		
		Vector3 rightProjectilePosition = projectileA.transform.TransformPoint(2, 0, -2);
		projectileC.transform.position = rightProjectilePosition;
		projectileC.transform.rotation = thisQuaternion;
		projectileC.transform.Rotate(Vector3.up * 10, Space.Self);
		
		projectileA.SetActive(true);
		projectileB.SetActive(true);
		projectileC.SetActive(true);
	}
	
	private void FireQuad(Vector3 firePosition, Quaternion thisQuaternion)
	{
		GameObject projectileA = projectilePool.requestObject();
		GameObject projectileB = projectilePool.requestObject();
		GameObject projectileC = projectilePool.requestObject();
		GameObject projectileD = projectilePool.requestObject();
		
		if (projectileA == null || projectileB == null || projectileC == null || projectileD == null) return;
		
		projectileA.GetComponent<Enemy_Projectile>().ResetStartPosition();
		projectileB.GetComponent<Enemy_Projectile>().ResetStartPosition();
		projectileC.GetComponent<Enemy_Projectile>().ResetStartPosition();
		projectileD.GetComponent<Enemy_Projectile>().ResetStartPosition();
		
		projectileA.GetComponent<Enemy_Projectile>().SetSpeed(projectileSpeed);
		projectileB.GetComponent<Enemy_Projectile>().SetSpeed(projectileSpeed);
		projectileC.GetComponent<Enemy_Projectile>().SetSpeed(projectileSpeed);
		projectileD.GetComponent<Enemy_Projectile>().SetSpeed(projectileSpeed);

		projectileA.transform.position = firePosition;
		projectileA.transform.rotation = thisQuaternion;
		// A is yawed 5 degrees and shifted 0.75 units left before B, C and D are positioned from
		// it, so these steps set the whole formation.
		projectileA.transform.Rotate(Vector3.down * 5, Space.Self);
		projectileA.transform.Translate(new Vector3(-.75f, 0, 0), Space.Self);
		
		Vector3 backRightProjectilePosition = projectileA.transform.TransformPoint(3, 0, 0);
		projectileB.transform.position = backRightProjectilePosition;
		projectileB.transform.rotation = thisQuaternion;
		projectileB.transform.Rotate(Vector3.up * 5, Space.Self);
		
		Vector3 frontLeftProjectilePosition = projectileA.transform.TransformPoint(-2, 0, -2);
		projectileC.transform.position = frontLeftProjectilePosition;
		projectileC.transform.rotation = thisQuaternion;
		projectileC.transform.Rotate(Vector3.down * 10, Space.Self);
		
		// D is placed in B's frame, which already includes B's 5-degree yaw, mirroring C's offset
		// from A.
		Vector3 frontRightProjectilePosition = projectileB.transform.TransformPoint(2, 0, -2);
		projectileD.transform.position = frontRightProjectilePosition;
		projectileD.transform.rotation = thisQuaternion;
		projectileD.transform.Rotate(Vector3.up * 10, Space.Self);
		
		projectileA.SetActive(true);
		projectileB.SetActive(true);
		projectileC.SetActive(true);
		projectileD.SetActive(true);
	}
	
	/// <summary>
	/// Turns the optional mesh so its forward axis points away from the player, but only while the
	/// player is at height 6.5 or above. The Lerp factor grows with total game time, and Lerp
	/// clamps it at 1: at time 400 it is 0.3, and from about 1333 onward the mesh snaps straight to
	/// the target rotation.
	/// </summary>
	private void TurnTurret()
	{
		if (turretMeshTransform == null)
			return;
		
		if (playerTransform.position.y < 6.5f)
			return;
			
		Quaternion lookQuaternion = Quaternion.LookRotation(turretMeshTransform.position - playerTransform.position);
		turretMeshTransform.rotation = Quaternion.Lerp(turretMeshTransform.rotation, lookQuaternion, gameTime.GetTime() * .00075f);
	}
	
	public void SetFirePattern(int thisPattern)
	{
		this.firePattern = thisPattern;
	}
	
	/// <summary>
	/// True from the moment a burst is scheduled until its last shot has been fired.
	/// </summary>
	public bool IsFiring()
	{
		return this.isTargeting;
	}
	
	public void SetFireRate(float thisRate)
	{
		this.fireRate = thisRate;
	}
	
	public void SetEnabled(bool boolean)
	{
		this.isEnabled = boolean;
	}

	public void SetMinimumFireDistance(float distance)
	{
		this.minimumPlayerDistance = distance;
	}

	public void SetProjectileSpeed(float speed)
	{
		this.projectileSpeed = speed;
	}

	/// <summary>
	/// Clears the burst flag so Update can schedule a new burst; a burst coroutine that is already
	/// running is not stopped here.
	/// </summary>
	public void ResetTurret()
	{
		isTargeting = false;
	}
	
	public void SetBurstRate(int thisBurstRate, float thisBurstTime)
	{
		this.burstRate = thisBurstRate;
		this.burstTime = thisBurstTime;
	}
}
