/* 
 * Collisions for the big mine
 */

using UnityEngine;

public class BigMine_Collision : Enemy_Collision {
  private BigMine_Behavior bigMineBehavior;
  /// <summary>
  /// The big mine takes 15 hit points, passed to SetupHitPoints in Start.
  /// </summary>
  private int thisHitPoints = 15;

  /* Find various global objects and save reference */
  void Start () {
    // The behavior lives on the parent object, so this collision script is expected to sit on a
    // child of the mine.
    bigMineBehavior = WillUtils.GetParentTransform(this.transform).gameObject.GetComponent<BigMine_Behavior>();  
    scoreValue = 1000;
    SetupHitPoints(thisHitPoints);
  }

  /* Check if destroyed */
  void Update() {
    // Destruction is polled each frame. DestroyProcess runs on the first Update after isDestroyed
    // becomes true.
    if (this.isDestroyed) {
      DestroyProcess();
    }
  }

  private void OnCollisionEnter(Collision thisCollision) {}

  /* Turns off the enemy and generates debris */
  public override void DestroyProcess() {
    Vector3 position = thisTransform.position;
    
    Master_Object_Pool masterPool = GameObject.FindWithTag("MasterObjectPool").GetComponent<Master_Object_Pool>();
    GameObject mineDebris = masterPool.GetBigMineDebrisPool().requestObject();
    // When the debris pool returns no object, the debris is skipped but the mine is still reset
    // and hidden.
    if(mineDebris != null) {
      mineDebris.SetActive(true);
      mineDebris.transform.position = position;
      mineDebris.transform.rotation = Random.rotation;
    }
    
    ResetVariables();
    // Zeroing the speed means a mine taken back out of its pool stays still until its speed is set
    // again.
    bigMineBehavior.ResetSpeed();
    // The parent is deactivated, not this child, so the whole mine disappears.
    WillUtils.GetParentTransform(this.transform).gameObject.SetActive(false);
  }
}
