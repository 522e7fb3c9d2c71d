/*
 * Sits on the bomb's blast-radius trigger. A trigger contact sets isExploded, which Bomb_Collision
 * polls to switch the radius off. Contact with an EnemyShip at one hit point or fewer also emits a
 * pooled spark burst tinted with that enemy's spark color. ResetExplosionStatus clears the flag
 * before the bomb is reused.
 */
using UnityEngine;

public class Explosion_Behavior : MonoBehaviour {

	private bool isExploded = false;

	private Generic_Pool largeSparkPool;
	private Generic_Pool sparkPool;

	// Use this for initialization
	void Start () {
		Master_Object_Pool objectMaster = GameObject.FindGameObjectWithTag("MasterObjectPool").
			GetComponent<Master_Object_Pool>();

		sparkPool = objectMaster.GetProjectileSparkPool();
		largeSparkPool = objectMaster.GetProjectileSparkLargePool();

	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider thisCollider){
		DeploySparks(thisCollider.gameObject);
		isExploded = true;
	}

	public void ResetExplosionStatus(){
		isExploded = false;
	}

	public bool IsExploded(){
		return isExploded;
	}

	private void DeploySparks(GameObject collidingObject){
		// Only objects tagged EnemyShip get sparks; any other contact still counts as the
		// explosion once this returns.
		if(collidingObject.tag != "EnemyShip"){
			return;
		}

		Enemy_Collision enemyCollision = collidingObject.GetComponentInChildren<Enemy_Collision>();

		// Enemies with more than one hit point get no sparks here, and this script does not lower
		// their hit points.
		if(enemyCollision.GetHitPoints() > 1){
			return;
		}

		Color sparkTrailColor = Color.white;
		
		//Create sparks process
		bool isAnEnemyBehavior = collidingObject.GetComponentsInChildren<Enemy_Behavior>().Length > 0 ? true : false;
		
		if(isAnEnemyBehavior && enemyCollision != null){
			sparkTrailColor = enemyCollision.sparkTrailColor;		
		}
		
		GameObject projectileSpark;
		
		// The hit enemy's isLargeExplosion flag chooses the pool; a null result skips emission.
		if(enemyCollision.isLargeExplosion){
			projectileSpark = largeSparkPool.requestObject();
		}
		else{
			projectileSpark = sparkPool.requestObject();
		}
		
		if(projectileSpark != null){
			projectileSpark.SetActive(true);
			Generic_Particle_System sparkParticleSystem = projectileSpark.GetComponent<Generic_Particle_System>();
			sparkParticleSystem.SetSubEmittersParticleTint(sparkTrailColor);
			sparkParticleSystem.SetGlowTint(sparkTrailColor);
			// Sparks appear at the hit enemy's position but use the blast's own rotation.
			sparkParticleSystem.EmitOnce(collidingObject.transform.position, transform.rotation, 2f);
		}
	}
}
