/*
 * Drives one pooled power-up pickup. It spins its ring and icon and drifts toward the player ship
 * once within 10 units. On a trigger contact with the ship, it plays a sound and starts the timed
 * effect chosen by powerUpType. Each effect coroutine applies its change, shows the notification,
 * disables every other active object in the power-up pool and reports the issue to the game
 * manager. It then waits on game time before undoing the change. During the effect only the ring
 * and icon are hidden, because deactivating the GameObject would stop the coroutine; ResetPowerUp
 * restores them before the object deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class PowerupBehavior : MonoBehaviour 
{
	/// <summary>
	/// These are type codes for powerUpType; ActivatePowerUp switches on the same values 0–4 as
	/// literals.
	/// </summary>
	public static int INVINCIBLE = 0;
	public static int RAPID_FIRE = 1;
	public static int SLOW_MO = 2;
	public static int FREEZE = 3;
	public static int EXPLOSION = 4;
	public static float POWERUP_FREQUENCY = .01f;
	
	public Transform ringTransform;
	public Transform iconTransform;
	public float rotationSpeed = 25;
	public Generic_Particle_System thisParticleSystem;
	public Generic_Particle_System burstParticleSystem;
	public int powerUpType;
	public AudioClip issueSound;
	public AudioClip pickupSound;
	public AudioClip furySound;
	
	
	/// <summary>
	/// This is the game-time moment the running effect ends: set to now + duration at activation
	/// and reset to 0 when it finishes.
	/// </summary>
	private float endingTime;
	private Transform playerTransform;
	private Transform thisTransform;
	private Player_Effects playerEffects;
	private PowerupNotificationBehavior powerUpNotification;
	private Game_Manager gameManager;
	private GameTime gameTime;
	private Generic_Pool powerUpPool;
	/// <summary>
	/// This is the current drift waypoint; zero means none has been chosen yet.
	/// </summary>
	private Vector3 moveVector = Vector3.zero;
	
		
	// Use this for initialization
	private void Start () 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>();
		playerEffects = GameObject.FindGameObjectWithTag("PlayerShip").GetComponent<Player_Effects>();
		powerUpNotification = gameManager.GetPowerUpNotification();
		gameTime = gameManager.GetGameTime();
		
		playerTransform = GameObject.FindGameObjectWithTag("PlayerShip").transform;
		
		thisTransform = transform;
		
		powerUpPool = GameObject.FindGameObjectWithTag("MasterObjectPool").GetComponent<Master_Object_Pool>().GetPowerUpPool();
	}
	
	// Update is called once per frame
	private void Update () 
	{
		MoveToPlayer();
		
		if(ringTransform != null)
		{
			ringTransform.Rotate(Vector3.forward * gameTime.GetDeltaTime() * rotationSpeed);
		}
		
		if(iconTransform != null)
		{
			iconTransform.Rotate(Vector3.right * gameTime.GetDeltaTime() * rotationSpeed);
		}
	}
	
	private void MoveToPlayer()
	{
		if(playerTransform == null)
		{
			return;
		}
		
		// The pickup homes in only within 10 units of the player; farther away it stays put.
		float distance = Vector3.Distance(thisTransform.position, playerTransform.position);
		float maxDistance = 10f;
		
		if(distance < maxDistance)
		{
			MoveObject();
		}
	}
	
	private void MoveObject()
	{
		float distanceFromPlayer = 5;
		
		float speed = 25;
		
		// A new waypoint is chosen only when there is none or the current one is within 1 unit. It
		// lies 5 units along the ray WillUtils builds from the pickup and player transforms, which
		// gives a stepwise chase.
		if(moveVector == Vector3.zero || Vector3.Distance(thisTransform.position, moveVector) < 1)
		{
			Ray playerRay = WillUtils.DrawNormalizedRay(thisTransform, playerTransform);		
			moveVector = playerRay.GetPoint(distanceFromPlayer);
		}
			
		// Each frame the pickup moves at most 25 × enemy delta, and MoveTowards never overshoots
		// the waypoint.
		thisTransform.position = Vector3.MoveTowards(thisTransform.position, moveVector, speed * gameTime.GetEnemyDeltaTime());
	}
	
	private void OnTriggerEnter(Collider thisCollider)
	{
		// Contacts are ignored while the ring is not rendered, which includes the time after
		// pickup when the ring is deactivated, so one pickup cannot fire twice.
		if(!ringTransform.renderer.isVisible)
		{
			return;
		}
		
		// The tag is checked on the transform returned by WillUtils.GetParentTransform, not on the
		// touching collider itself.
		Transform objectTransform = WillUtils.GetParentTransform(thisCollider.gameObject.transform);
	
		if(objectTransform.tag != "PlayerShip")
		{
			return;
		}
		
		if(pickupSound != null)
		{
			audio.PlayOneShot(pickupSound, 1);
		}
		
		ActivatePowerUp();
		ringTransform.gameObject.SetActive(false);
		iconTransform.gameObject.SetActive(false);
	}
	
	private void ActivatePowerUp()
	{
		// Codes 0–4 start invincible, rapid fire, slow-mo, freeze and explosion; any other value
		// also starts the explosion.
		switch(powerUpType)
		{
			case 0:
				StartCoroutine(RunInvincible());
				break;
			case 1:
				StartCoroutine(RunRapidFire());
				break;
			case 2:
				StartCoroutine(RunSlowMo());
				break;
			case 3:
				StartCoroutine(RunFreeze());
				break;
			case 4:
				StartCoroutine(RunExplosion());
				break;
			default:
				StartCoroutine(RunExplosion());
				break;		
		}
	}
	
	/// <summary>
	/// For 10 seconds of game time, the player is invincible, 1.25 times faster and has a box
	/// collider four times larger on each axis (for example, 1×1×1 becomes 4×4×4). Afterwards the
	/// speed and size saved here are written back, replacing any change made to them in the
	/// meantime.
	/// </summary>
	private IEnumerator RunInvincible()
	{
		float duration = 10;
		float initialSpeed = gameManager.GetPlayerAttributes().GetMovementSpeed();
		
		GameObject playerShipObject = GameObject.FindGameObjectWithTag("PlayerShip");
		BoxCollider boxCollider = playerShipObject.GetComponent<BoxCollider>();
		Vector3 initialBoxSize = boxCollider.size;
		
		gameManager.GetPlayerAttributes().SetInvincible(true);
		
		powerUpNotification.gameObject.SetActive(true);
		powerUpNotification.DisplayPowerUp("SLOTH FURY", 3, duration);
		gameManager.GetPlayerAttributes().SetMovementSpeed(initialSpeed * 1.25f);
		boxCollider.size = new Vector3(initialBoxSize.x * 4, initialBoxSize.y * 4, initialBoxSize.z * 4);
		playerEffects.ActivateFury(true);
		endingTime = gameTime.GetTime() + duration;
		ResetOtherPowerupObjects();
		
		audio.PlayOneShot(furySound, .5f);
		
		// Checks once per fixed update until game time reaches endingTime.
		while(gameTime.GetTime() < endingTime)
		{
			yield return new WaitForFixedUpdate();
		}
		
		endingTime = 0;
		
		gameManager.GetPlayerAttributes().SetInvincible(false);
		playerEffects.ActivateFury(false);
		
		gameManager.GetPlayerAttributes().SetMovementSpeed(initialSpeed);
		boxCollider.size = initialBoxSize;
		ResetPowerUp();		
		gameObject.SetActive(false);
	}
	
	private IEnumerator RunRapidFire()
	{
		float duration = 10;
		// Sets a temporary fire rate of 0.035, which is set back to 0 when the effect ends.
		gameManager.GetPlayerAttributes().SetTempFireRate(0.035f);
		powerUpNotification.gameObject.SetActive(true);
		powerUpNotification.DisplayPowerUp("RAPID FIRE", 3, duration);
		endingTime = gameTime.GetTime() + duration;
		ResetOtherPowerupObjects();
		thisParticleSystem.StopParticles();
		
		while(gameTime.GetTime() < endingTime)
		{
			yield return new WaitForFixedUpdate();
		}
		
		endingTime = 0;
		
		gameManager.GetPlayerAttributes().SetTempFireRate(0);
		ResetPowerUp();		
		gameObject.SetActive(false);
	}
	
	private IEnumerator RunSlowMo()
	{
		float duration = 10;
		// Halves the enemy delta modifier and tweens the music pitch to 0.5; both are set back to
		// 1 at the end.
		gameTime.SetEnemyDeltaModifier(0.5f);
		powerUpNotification.gameObject.SetActive(true);
		powerUpNotification.DisplayPowerUp("SLOW DOWN", 3, duration);
		endingTime = gameTime.GetTime() + duration;
		GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<Music_Player>().TweenPitch(.5f, 2);
		ResetOtherPowerupObjects();
		thisParticleSystem.StopParticles();
		
		while(gameTime.GetTime() < endingTime)
		{
			yield return new WaitForFixedUpdate();
		}
		
		GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<Music_Player>().TweenPitch(1f, 1);
		endingTime = 0;
		
		gameTime.SetEnemyDeltaModifier(1);
		ResetPowerUp();
		gameObject.SetActive(false);
	}
	
	private IEnumerator RunFreeze()
	{
		float duration = 10;
		// Works like slow-mo, but sets the modifier to 0 and the music pitch to 0.25.
		gameTime.SetEnemyDeltaModifier(0f);
		powerUpNotification.gameObject.SetActive(true);
		powerUpNotification.DisplayPowerUp("FREEZE", 3, duration);
		endingTime = gameTime.GetTime() + duration;
		GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<Music_Player>().TweenPitch(.25f, 2);
		ResetOtherPowerupObjects();
		thisParticleSystem.StopParticles();
		
		while(gameTime.GetTime() < endingTime)
		{
			yield return new WaitForFixedUpdate();
		}
		
		GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<Music_Player>().TweenPitch(1f, 1);
		endingTime = 0;
		
		gameTime.SetEnemyDeltaModifier(1);
		ResetPowerUp();
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Sets the enemy modifier to 0 for 3 seconds using WaitForSeconds, which follows Unity's time
	/// rather than game time. Because the notification gets a counter time of 0, it switches itself
	/// off on a later frame once game time advances.
	/// </summary>
	private IEnumerator RunExplosion()
	{
		gameTime.SetEnemyDeltaModifier(0f);
		powerUpNotification.gameObject.SetActive(true);
		powerUpNotification.DisplayPowerUp("SLOTH BOMB", 3, 0);
		ResetOtherPowerupObjects();
		thisParticleSystem.StopParticles();
		
		yield return new WaitForSeconds(3);
		
		gameTime.SetEnemyDeltaModifier(1);
		ResetPowerUp();
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Places the pickup and plays the issue sound and burst. The looping particles start only
	/// while thisTransform is unset, that is, before this component's Start has run.
	/// </summary>
	public void PlacePowerUp(Vector3 location)
	{
		transform.position = location;
		
		audio.PlayOneShot(issueSound, .75f);
		
		if(thisTransform == null)
		{
			thisParticleSystem.BeginEmitting(location);
		}
		
		if(!burstParticleSystem.gameObject.activeSelf)
		{		
			burstParticleSystem.gameObject.SetActive(true);		
		}
		
		burstParticleSystem.EmitOnce(location, 1, false);
	}
	
	private void ResetPowerUp()
	{
		ringTransform.gameObject.SetActive(true);
		iconTransform.gameObject.SetActive(true);
		moveVector = Vector3.zero;
		powerUpNotification.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Disables every other active pooled power-up, then tells the game manager a power-up was
	/// issued; each effect calls this once at activation.
	/// </summary>
	private void ResetOtherPowerupObjects()
	{
		foreach(GameObject thisObject in powerUpPool.GetAllActiveObjects())
		{
			if(thisObject != gameObject)
			{
				thisObject.SetActive(false);
			}
		}
		
		gameManager.PowerUpIssued();
	}
}
