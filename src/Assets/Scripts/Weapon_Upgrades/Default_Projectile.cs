/*
 * Player shot that moves forward at speed 60 scaled by the player delta. Once it is farther than
 * the maximum distance from its start, it counts a miss and deactivates itself. On a hit it
 * requests pooled explosion and spark effects. Its trail stays off (time 0) until the shot is more
 * than 10 units out, then gets back the trail time saved at Start. The start position, transform,
 * speed and range fields are inherited from Projectile.
 */
using UnityEngine;

public class Default_Projectile : Projectile 
{
	public GameObject trailRenderObject;
	
	private Master_Object_Pool masterPool;
	private Generic_Pool sparkPool;
	private Generic_Pool largeSparkPool;
	private Generic_Pool explosionPool;
	
	private TrailRenderer trailRend;
	private float trailTime;
	private Renderer thisRenderer;
	private Game_Manager gameManager;
	private GameTime gameTime;

	// Use this for initialization
	private void Start () 
	{
		masterPool = GameObject.FindGameObjectWithTag("MasterObjectPool").GetComponent<Master_Object_Pool>();
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>();
		gameTime = gameManager.GetGameTime();
		sparkPool = masterPool.GetProjectileSparkPool();
		largeSparkPool = masterPool.GetProjectileSparkLargePool();
		explosionPool = masterPool.GetProjectileExplosionPool();
		trailRend = trailRenderObject.GetComponent<TrailRenderer>();
		
		trailTime = trailRend.time;
		// The trail time is saved, then zeroed, so no trail draws until RenderTrailEffect restores
		// it past 10 units.
		trailRend.time = 0;
		
		SetSpeed(60);
	}
	
	// Update is called once per frame
	private void Update () 
	{
		SetStartPosition();
		
		float distance = Vector3.Distance(startPosition, thisTransform.position);
		
		//The projectile has harmlessly travelled its distance
		if(distance > maxDistanceTraveled)
		{
			// Zeroing the trail here means the shot starts without a trail again if it is
			// reactivated.
			trailRend.time = 0;
			gameManager.AddShotMissed();
			thisGameObject.SetActive(false);
		}
		
		RenderTrailEffect(distance);
		
		thisTransform.Translate(Vector3.forward * gameTime.GetPlayerDeltaTime() * projectileSpeed);
	}
	
	public override void CollisionEvent(Transform collidingObject)
	{
		// The explosion is skipped when the pool returns null.
		GameObject explosion = explosionPool.requestObject();
		
		if(explosion != null)
		{
			explosion.SetActive(true);
			Generic_Particle_System particleSystem = explosion.GetComponent<Generic_Particle_System>();
			particleSystem.EmitOnce(thisTransform.position, 1, false);
		}
		
		Enemy_Collision enemy = collidingObject.gameObject.GetComponent<Enemy_Collision>();
		
		// An enemy with more than one hit point gets only the explosion; sparks are emitted only
		// when the enemy is at 1 hit point or fewer.
		if(enemy.GetHitPoints() > 1)
		{
			return;
		}
		
		Color projectileColor = Color.white;
		
		if(collidingObject is Transform && enemy != null)
		{
			projectileColor = enemy.sparkTrailColor;
		}
			
		GameObject spark;
		
		// The large or normal spark pool is chosen by the enemy's flag, and the spark and glow are
		// tinted with the enemy's spark colour.
		if(enemy.isLargeExplosion)
		{
			spark = largeSparkPool.requestObject();
		}
		else
		{
			spark = sparkPool.requestObject();
		}
		
		if(spark != null)
		{
			spark.SetActive(true);
			Generic_Particle_System particleSystem = spark.GetComponent<Generic_Particle_System>();
			particleSystem.SetSubEmittersParticleTint(projectileColor);
			particleSystem.SetGlowTint(projectileColor);
			particleSystem.EmitOnce(thisTransform.position, thisTransform.rotation, 2);
		}
	}
	
	private void RenderTrailEffect(float distanceTraveled)
	{
		if(distanceTraveled > 10 && trailRend.time == 0)
		{
			trailRend.time = trailTime;
		}
	}
	
	/// <summary>
	/// Sets the _GlowColor property on the first material; renderer.materials instances the
	/// materials for this renderer.
	/// </summary>
	public void SetTint(Color thisColor)
	{
		renderer.materials[0].SetColor("_GlowColor", thisColor);
	}
}
