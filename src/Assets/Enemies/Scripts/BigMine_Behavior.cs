/* 
 * Behavior for the big mine
 */

using UnityEngine;

/// <summary>
/// Homes straight at the player while farther away than closeRange. Inside that range it heads for
/// a lead point taken along a ray built from its own and the player's transforms. It picks a new
/// lead point on arrival.
/// </summary>
public class BigMine_Behavior : Enemy_Behavior {
  private Transform thisTransform;

  private GameObject playerShip;
  private Game_Manager gameManager;
  private GameTime gameTime;

  /* Speed of mine movement */
  private float speed = 0.01f;
  /// <summary>
  /// Distance below which the mine switches from direct pursuit to lead-point pursuit.
  /// BigMine_Difficulty overwrites it.
  /// </summary>
  private float closeRange = 15f;
  
  /// <summary>
  /// Vector3.zero means that no lead point has been chosen yet. A lead point falling exactly at the
  /// world origin would be treated as unset and recomputed.
  /// </summary>
  private Vector3 pursuitVector = new Vector3(0,0,0);
  /// <summary>
  /// How far along the ray the lead point is placed. BigMine_Difficulty sets it per level.
  /// </summary>
  private float targetingLeadDistance = 10f;

  /* Find various global objects and save reference */
  void Start() {
    gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>();
    gameTime = gameManager.GetGameTime();
    playerShip = gameManager.getPlayerShip();
    thisTransform = this.gameObject.transform;
    ApplyRandomAnimationSpeed();
  }

  /* Move to the player */
  void Update() {
    // While the rushing flag is set, one frame of movement is skipped and the flag is cleared, so
    // the mine resumes pursuit on the following frame.
    if (HandleRushing()) {
      return;
    }
    moveMineToPlayer();
  }

  protected override bool HandleRushing() {
    if(isRushingPlayer) {
      isRushingPlayer = false;
      return true;
    }
    return false;
  }  

  /* Move mine towards the player */
  private void moveMineToPlayer() {
    /* If there is no player, don't do anything */
    if(playerShip == null) {
      return;
    }
    Vector3 playerShipLocation = playerShip.transform.position;
    float distanceFromPlayer = Vector3.Distance(thisTransform.position, playerShipLocation);

    if (distanceFromPlayer < closeRange) {
      MoveFromClose();
    }
    else {
      MoveFromFar(playerShipLocation, distanceFromPlayer);
    }
  }

  /* Move near the player */
  private void MoveFromClose() {
    // A new lead point is picked only when none is set, or once the mine is within 1 unit of the
    // current one. Between those times it keeps heading for the same point even if the player
    // moves.
    if (pursuitVector == Vector3.zero || Vector3.Distance(thisTransform.position, pursuitVector) < 1f) {
      Ray leadRay = WillUtils.DrawNormalizedRay(thisTransform, playerShip.transform);
      pursuitVector = leadRay.GetPoint(targetingLeadDistance);    
    }
    // MoveTowards never passes the target, so each frame moves at most speed × enemy delta time
    // and stops exactly on the lead point.
    thisTransform.position = Vector3.MoveTowards(thisTransform.position, pursuitVector, speed * gameTime.GetEnemyDeltaTime());
  }

  /* Move far from the player */
  private void MoveFromFar(Vector3 playerShipLocation, float distanceFromPlayer) {
    // Clearing the lead point here forces a fresh one to be chosen the next time the player comes
    // within closeRange.
    pursuitVector = Vector3.zero;
    thisTransform.position = Vector3.MoveTowards(thisTransform.position, playerShipLocation, speed * gameTime.GetEnemyDeltaTime());    
  }

  /* Public setters */
  public void ResetSpeed() {
    // Sets speed to 0, so the mine stays still until SetSpeed is called again.
    speed = 0f;
  }

  public void SetSpeed(float speed) {
    this.speed = speed;
  }

  public void SetCloseRange(float range) {
    this.closeRange = range;
  }

  public void SetTargetingLead(float distance) {
    this.targetingLeadDistance = distance;
  }

  public override void SpawnProcess() {}
  /* Create a new location near the player */
  public override void RushPlayer() {
    // The mine is placed somewhere new, so any old lead point is dropped and re-chosen from the
    // new position.
    pursuitVector = Vector3.zero;
    // The mine is repositioned near the player using the values 30f and 50f. Further movement
    // happens in Update, which skips the frame on which the rushing flag is set.
    Vector3 rushLocation = WillUtils.GetNewPositionNearPlayer(playerShip.transform, 30f, 50f);
    thisTransform.position = rushLocation;
  }

  /* Add animation variation */
  private void ApplyRandomAnimationSpeed() {
    Animation anim = this.gameObject.GetComponentInChildren<Animation>();
    if (anim == null) {
      return;
    }

    // The speed magnitude is drawn from 1 to 1.5, and the sign is randomised, so mines spin in
    // either direction at different rates. The Animation must contain a clip named "MineSpin".
    float speed = Random.Range(1f, 1.5f);
    speed *= WillUtils.GetRandomPositiveNegative();
    anim["MineSpin"].speed = speed;
  }
}
