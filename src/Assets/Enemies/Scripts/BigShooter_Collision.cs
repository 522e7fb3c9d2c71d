/* 
 * Collisions for the big shooter (dark star)
 */

using UnityEngine;

public class BigShooter_Collision : Enemy_Collision {
  private Master_Object_Pool masterPool;
	// Use this for initialization
	void Start () {
    masterPool = GameObject.FindGameObjectWithTag("MasterObjectPool").GetComponent<Master_Object_Pool>();
    // The score and hit points are set in Start, so they apply each time this component starts.
    scoreValue = 1500;
    SetupHitPoints(10);
	}

  void Update() {
    if (this.isDestroyed) {
      DestroyProcess();
    }
  }

  /* Turns off the enemy and generates debris */
  public override void DestroyProcess() {
    Vector3 location = thisTransform.position;

    Quaternion rotation = thisTransform.rotation;
    
    // The debris takes both the ship's position and its rotation.
    GameObject poolParticle = masterPool.GetBigShooterDebrisPool().requestObject();
    poolParticle.SetActive(true);
    poolParticle.transform.position = location;
    poolParticle.transform.rotation = rotation;  

    ResetVariables();
    // This turns off this object itself, not a parent as the mine does.
    this.gameObject.SetActive(false);
  }
}
