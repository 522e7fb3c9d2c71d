using UnityEngine;

/// <summary>
/// Spins its base, flies straight at the player and fires single shots through its turret.
/// </summary>
public class Saucer_Behavior : Enemy_Behavior 
{
	public Transform saucerBase;
	public Enemy_Turret enemyTurret;
	
	private GameTime gameTime;
	
	//enemy movement
	private Transform thisTransform;
	private Transform playerShip;
	private float rotationSpeed = 300.0f;
	private float movementSpeed = 10.0f;
	
	void Start () 
	{
		thisTransform = transform;
		playerShip =  GameObject.FindGameObjectWithTag("PlayerShip").
			GetComponent<Transform>();
		
		gameTime = GameObject.FindGameObjectWithTag ("GameManager").
			GetComponent<Game_Manager>().GetGameTime();

		InitializeTurret ();
	}

	void Update () 
	{
		// A rush frame skips both the base spin and movement. The flag is cleared by this call.
		if (HandleRushing()) //rushing .... turn off behavior
			return;
		RotateBase ();
		
		// With no player, the base keeps spinning but the saucer holds its position.
		if (playerShip == null)
			return;
		
		if (HandleRushing()) //rushing .... turn off behavior
			return;
		MoveToPlayer ();
	}

	//handles the player rushing for the saucer.... you should not override this unless there is not way to handle the rush.
	protected override bool HandleRushing ()
	{
		if (isRushingPlayer) {
			isRushingPlayer = false;
			return true;
		}
		return false;
	}
	
	private void RotateBase()
	{	
		//rotate around the up axis
		saucerBase.Rotate(Vector3.up * gameTime.GetEnemyDeltaTime() * rotationSpeed);
	}
	
	private void MoveToPlayer()
	{
		//move towards the player position at all times. set position.
		Vector3 playerLocation = playerShip.transform.position;
		
		// MoveTowards never overshoots, so the saucer stops on the player's position instead of
		// passing it.
		thisTransform.position = Vector3.MoveTowards(thisTransform.position, playerLocation, movementSpeed * gameTime.GetEnemyDeltaTime());
	}
	
	private void InitializeTurret()
	{
		// The turret gets the saucer projectile pool before firing is enabled.
		enemyTurret.projectilePool = GameObject.FindGameObjectWithTag("MasterObjectPool").GetComponent<Master_Object_Pool>().GetSaucerProjectilePool();
		enemyTurret.SetFirePattern(Enemy_Turret.SINGLE_FIRE);
		enemyTurret.SetEnabled(true);
	}
	
	public override void SpawnProcess ()
	{
		//no special spawn processes for the saucer.
	}
	
	public Enemy_Turret GetTurret()
	{
		return enemyTurret;
	}
	
	public void SetSpeed(float newSpeed)
	{
		movementSpeed = newSpeed;
	}
	
	public override void RushPlayer ()
	{
		Vector3 newPosition = WillUtils.GetNewPositionNearPlayer (playerShip, 30.0f, 50.0f);
		thisTransform.position = newPosition;
	}
}
