/* 
 * Behavior for the big shooter (dark star)
 */

using UnityEngine;

/// <summary>
/// Moves toward the player only while its turret is not firing. It drops to a quarter of its speed
/// inside targetingRange and turns so its forward axis points from the player to itself.
/// </summary>
public class BigShooter_Behavior : Enemy_Behavior {
  private GameTime gameTime;

  /// <summary>
  /// Assigned in the Inspector. Start gives it a projectile pool, fire distance and pattern before
  /// enabling it.
  /// </summary>
  public Enemy_Turret turret;  

  private Transform thisTransform;
  private Transform playerShip;

  private float movementSpeed;

  /// <summary>
  /// Used both as the close-movement threshold and as the turret's minimum fire distance, so the
  /// two stay in step.
  /// </summary>
  private float targetingRange = 20f;

  private float farSpeed = 40f;

  /// <summary>
  /// Scales the Slerp step in RotateShip.
  /// </summary>
  private float rotationSpeed = 3f;
  private float spinSpeed = 250f;

  /// <summary>
  /// Public, so it can be set from the Inspector. Nothing in this class reads or writes it.
  /// </summary>
  public float runningCount;

  /* Find various global objects and save reference, enable the turret */
  void Start () {
    thisTransform = this.transform;
    // The player is looked up once at Start. An object tagged "PlayerShip" must exist by then.
    playerShip = GameObject.FindGameObjectWithTag("PlayerShip").GetComponent<Transform>();
    // The projectile pool is handed to the turret before SetEnabled(true).
    turret.projectilePool = GameObject.FindGameObjectWithTag("MasterObjectPool").GetComponent<Master_Object_Pool>().GetShooterProjectilePool();
    turret.SetMinimumFireDistance(targetingRange);
    turret.SetFirePattern(Enemy_Turret.SINGLE_FIRE);
    turret.SetEnabled(true);
    gameTime = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>().GetGameTime();
  }

  /* Move to the player */
  void Update () {
    if(HandleRushing()) {
      return;
    }

    // While the turret fires, no movement call is made, so the ship holds position and does not
    // rotate.
    if(!turret.IsFiring()) {
      MoveToPlayer();  
    }
    else {
      this.transform.Translate(0f, 0f, 0f);
    }    
  }

  protected override bool HandleRushing() {
    if(isRushingPlayer) {
      isRushingPlayer = false;
      return true;
    }
    return false;
  }

  /* Traverses in the player's direction */
  void MoveToPlayer() {
    /* If there is no player, don't do anything */
    if(playerShip == null) {
      return;
    }

    RotateShip();
    Vector3 playerShipLocation = playerShip.position;
    float distanceFromPlayer = Vector3.Distance(thisTransform.position, playerShipLocation);

    if (distanceFromPlayer < targetingRange) {
      MoveFromClose(playerShipLocation);
    }
    else {
      MoveFromFar(distanceFromPlayer, playerShipLocation);
    }    
  }

  /* Keep the ship on the player */
  private void MoveFromClose(Vector3 playerShipLocation) {
    // Inside targetingRange the speed is a quarter. For example, movementSpeed 20 moves the ship
    // at most 5 × enemy delta time per frame.
    thisTransform.position = Vector3.MoveTowards(thisTransform.position, playerShipLocation, (movementSpeed / 4) * gameTime.GetEnemyDeltaTime());
  }

  /* Chase the player */
  private void MoveFromFar(float distanceFromPlayer, Vector3 playerShipLocation) {
    thisTransform.position = Vector3.MoveTowards(thisTransform.position, playerShipLocation, movementSpeed * gameTime.GetEnemyDeltaTime());
  }

  /* Public setters */
  public void ResetSpeed() {
    // Setting the speed to 0 stops the ship until SetSpeed is called again. movementSpeed starts
    // at 0, so the ship does not move before SetSpeed is called.
    movementSpeed = 0f;
  }

  private void RotateShip() {
    // The look direction is ship minus player, so the ship's forward axis points away from the
    // player.
    Quaternion lookRot = Quaternion.LookRotation(thisTransform.position - playerShip.position);
    // Slerp covers the fraction enemy delta × 3 of the remaining angle each frame, so the turn
    // eases in. A fraction of 1 or more snaps straight to the target.
    Quaternion newRot = Quaternion.Slerp(thisTransform.rotation, lookRot, gameTime.GetEnemyDeltaTime() * rotationSpeed);
    thisTransform.rotation = newRot;    
  }

  /* Chase the player */
  private void MoveToFarTarget(float distanceFromPlayer) {
    if(distanceFromPlayer > 70f) {
      thisTransform.position = Vector3.MoveTowards(thisTransform.position, playerShip.position, farSpeed * 2f * gameTime.GetEnemyDeltaTime());
    }
    else {
      thisTransform.position = Vector3.MoveTowards(thisTransform.position, playerShip.position, farSpeed * gameTime.GetEnemyDeltaTime());
    }
  }

  public void SetSpeed(float thisSpeed) {
    movementSpeed = thisSpeed;
  }

  private void SpinShip() {
    thisTransform.rotation *= Quaternion.Euler(0, 0, spinSpeed * gameTime.GetEnemyDeltaTime());    
  }
  public override void SpawnProcess() {
    // Each spawn resets the turret through ResetTurret.
    turret.ResetTurret();
  }

  public Enemy_Turret GetTurret() {
    return turret;
  }

  /* Create a new location near the player */
  public override void RushPlayer() {    
    // The ship is relocated near the player using the values 30f and 50f. The following Update
    // only clears the rushing flag.
    Vector3 rushLocation = WillUtils.GetNewPositionNearPlayer(playerShip.transform, 30f, 50f);
    thisTransform.position = rushLocation;
  }  
}
