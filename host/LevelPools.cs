// Builds a level's master object pool (Master_Object_Pool, tag "MasterObjectPool") with every pool it hands out: the
// player's and the enemies' projectiles, sparks and projectile explosions, each enemy's debris, the score bonus label
// and the five power-ups in type order.
using UnityEngine;

/// <summary>
/// Builds every pool under one master object. The size passed for each kind is its pool size.
/// </summary>
public static class LevelPools {

	/// <summary>
	/// The array index is the power-up type, from 0 to 4. PowerUp uses it for the object name, the
	/// icon name and powerUpType.
	/// </summary>
	static readonly string[] powerUps = { "Invincible", "RapidFire", "SlowMo", "Freeze", "Explosion" };

	/// <summary>
	/// Exposes the gunship projectile pool, so that LevelEnemies.Warship can point its turrets at
	/// the same pool. It stays null until Build runs.
	/// </summary>
	public static Generic_Pool GunshipProjectiles { get; private set; }

	public static void Build() {
		GameObject master = Art.Obj("MasterObjectPool", null, "MasterObjectPool");
		Master_Object_Pool pools = master.AddComponent<Master_Object_Pool>();
		pools.projectilePool = Pool(master, 100, PlayerProjectile);
		pools.shooterProjectilePool = Pool(master, 120, () => EnemyProjectile("ShooterProjectile"));
		// The chained assignment puts one pool object both in the master pool and in the static
		// property.
		pools.gunshipProjectilePool = GunshipProjectiles = Pool(master, 80, () => EnemyProjectile("GunshipProjectile"));
		pools.saucerProjectilePool = Pool(master, 60, () => EnemyProjectile("SaucerProjectile"));
		// The spark effects carry two sub-emitters each, and the projectile explosion none.
		pools.projectileSparkPool = Pool(master, 40, () => LevelScene.Effect("Sparks", null, 2).gameObject);
		pools.projectileSparkLargePool = Pool(master, 20, () => LevelScene.Effect("LargeSparks", null, 2).gameObject);
		pools.projectileExplosionPool = Pool(master, 30, () => LevelScene.Effect("ProjectileExplosion").gameObject);
		pools.mineDebrisPool = Pool(master, 120, () => Debris("MineDebris", 1));
		pools.bigMineDebrisPool = Pool(master, 12, () => Debris("BigMineDebris", 2));
		pools.spinnerDebrisPool = Pool(master, 60, () => Debris("SpinnerDebris", 1));
		pools.shooterDebrisPool = Pool(master, 60, () => Debris("ShooterDebris", 1));
		pools.bigShooterDebrisPool = Pool(master, 12, () => Debris("BigShooterDebris", 2));
		pools.gunshipDebrisPool = Pool(master, 4, () => Debris("GunshipDebris", 2));
		pools.warshipDebrisPool = Pool(master, 2, () => Debris("WarshipDebris", 3));
		pools.saucerDebrisPool = Pool(master, 20, () => Debris("SaucerDebris", 1));
		pools.orbiterDebrisPool = Pool(master, 6, () => Debris("OrbiterDebris", 2));
		pools.scoreBonusLabelPool = Pool(master, 40, () => {
			GameObject label = Art.Visual("ScoreBonusLabel");
			label.AddComponent<Score_Bonus_Label_Behavior>();
			return label;
		});
		// ten places, the five kinds twice over: a drop picks one by a random index below ten
		pools.powerUpPool = Pool(master, 10, () => PowerUp(0));
		// Pool fills only pooledObject, with type 0. The other four types hang off the same pool
		// as its extra prefabs.
		pools.powerUpPool.secondPooledObject = Engine.Prefab(() => PowerUp(1));
		pools.powerUpPool.thirdPooledObject = Engine.Prefab(() => PowerUp(2));
		pools.powerUpPool.fourthPooledObject = Engine.Prefab(() => PowerUp(3));
		pools.powerUpPool.fifthPooledObject = Engine.Prefab(() => PowerUp(4));
	}

	/// <summary>
	/// The template comes from Engine.Prefab. The pool object is named after it and parented under
	/// the master, so "PlayerProjectile" gets "PlayerProjectilePool".
	/// </summary>
	static Generic_Pool Pool(GameObject master, int size, System.Func<GameObject> prefab) {
		GameObject template = Engine.Prefab(prefab);
		Generic_Pool pool = Art.Obj(template.name + "Pool", master).AddComponent<Generic_Pool>();
		pool.pooledObject = template;
		pool.poolSize = size;
		return pool;
	}

	static GameObject PlayerProjectile() {
		GameObject projectile = Art.Visual("PlayerProjectile", null, "PlayerProjectile");
		LevelScene.Trigger(projectile, 1f);
		// The trail child is named after the projectile, and its TrailRenderer keeps 0.15 seconds
		// of trail.
		projectile.AddComponent<Default_Projectile>().trailRenderObject = Trail(projectile);
		return projectile;
	}

	static GameObject EnemyProjectile(string name) {
		GameObject projectile = Art.Visual(name, null, "EnemyProjectile");
		LevelScene.Trigger(projectile, 1f);
		projectile.AddComponent<Enemy_Projectile>().trailRenderObject = Trail(projectile);
		return projectile;
	}

	static GameObject Trail(GameObject projectile) {
		GameObject trail = Art.Obj(projectile.name + "Trail", projectile);
		trail.AddComponent<TrailRenderer>().time = 0.15f;
		return trail;
	}

	/// <summary>
	/// The emitters count sets how many particle children are made. WarshipDebris with 3 gets
	/// WarshipDebrisEmitter1 to WarshipDebrisEmitter3. Every debris object uses random rotation.
	/// </summary>
	static GameObject Debris(string name, int emitters) {
		GameObject debris = Art.Visual(name);
		Art.Audio(debris);
		Enemy_Debris script = debris.AddComponent<Enemy_Debris>();
		script.explosionSound = Art.Clip(name + "Explosion", 1.5f);
		script.isRandomRotation = true;
		script.debrisEmitter = new GameObject[emitters];
		for (int i = 0; i < emitters; i++) script.debrisEmitter[i] = LevelScene.Particles(name + "Emitter" + (i + 1), debris).gameObject;
		return debris;
	}

	/// <summary>
	/// The type must be 0 to 4, or powerUps[type] throws. The ring and icon are visible children.
	/// The glow and burst are Effects without sub-emitters.
	/// </summary>
	static GameObject PowerUp(int type) {
		GameObject powerUp = Art.Obj("PowerUp" + powerUps[type]);
		LevelScene.Trigger(powerUp, 3f);
		Art.Audio(powerUp);
		PowerupBehavior behavior = powerUp.AddComponent<PowerupBehavior>();
		behavior.powerUpType = type;
		behavior.ringTransform = Art.Visual("Ring", powerUp).transform;
		behavior.iconTransform = Art.Visual(powerUps[type] + "Icon", powerUp).transform;
		behavior.thisParticleSystem = LevelScene.Effect("PowerUpGlow", powerUp);
		behavior.burstParticleSystem = LevelScene.Effect("PowerUpBurst", powerUp);
		behavior.issueSound = Art.Clip("PowerUpIssued", 1f);
		behavior.pickupSound = Art.Clip("PowerUpPickup", 1f);
		behavior.furySound = Art.Clip("SlothFury", 2f);
		return powerUp;
	}
}
