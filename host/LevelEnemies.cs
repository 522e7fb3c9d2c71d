// Builds the enemy prefabs that the level's enemy pools hand out: each with its Behavior, Difficulty and Collision
// scripts, tagged "EnemyShip", trigger colliders, renderers and AudioSources, and the parts its scripts reach.
using UnityEngine;

/// <summary>
/// Every public method builds and returns a new root enemy object. LevelScene.Spawner hands these
/// methods to Engine.Prefab as the pooled object of each enemy kind.
/// </summary>
public static class LevelEnemies {

	/// <summary>
	/// Mine and BigMine differ only in trigger size (2 against 5), in the large-explosion flag and
	/// in their three script types. MineShape gives both the same yellow spark colour.
	/// </summary>
	public static GameObject Mine() { return MineShape<Mine_Behavior, Mine_Difficulty, Mine_Collision>("Mine", 2f, false); }

	public static GameObject BigMine() { return MineShape<BigMine_Behavior, BigMine_Difficulty, BigMine_Collision>("BigMine", 5f, true); }

	/// <summary>
	/// On the Spinner, the trigger collider, AudioSource and collision script sit on the child
	/// body, not on the root. The behaviour on the root gets the body's transform. Root and body
	/// both carry the "EnemyShip" tag.
	/// </summary>
	public static GameObject Spinner() {
		GameObject spinner = Art.Obj("Spinner", null, "EnemyShip");
		GameObject body = Art.Visual("SpinnerBody", spinner, "EnemyShip");
		LevelScene.Trigger(body, 2f);
		Art.Audio(body);
		spinner.AddComponent<Spinner_Behavior>().childTransform = body.transform;
		spinner.AddComponent<Spinner_Difficulty>();
		Collision<Spinner_Collision>(body, new Color(0f, 1f, 0f), false);
		return spinner;
	}

	/// <summary>
	/// The plain Shooter gets a trigger size of 2.5, no shield and a small explosion.
	/// </summary>
	public static GameObject Shooter() {
		GameObject shooter = ShooterShape("Shooter", 2.5f, false);
		Collision<Shooter_Collision>(shooter, new Color(0f, 0.5f, 1f), false);
		return shooter;
	}

	/// <summary>
	/// The BigShooter gets twice the Shooter's size (5), the shield plate and a large explosion.
	/// </summary>
	public static GameObject BigShooter() {
		GameObject shooter = ShooterShape("BigShooter", 5f, true);
		Collision<BigShooter_Collision>(shooter, new Color(0.5f, 0f, 1f), true);
		return shooter;
	}

	/// <summary>
	/// The Gunship's two turrets sit at local (-3, 0, 2) and (3, 0, 2) and fire from their own
	/// positions.
	/// </summary>
	public static GameObject Gunship() {
		GameObject gunship = Ship("Gunship", 8f);
		Gunship_Behavior behavior = gunship.AddComponent<Gunship_Behavior>();
		behavior.turretArray = new Enemy_Turret[] { Turret(gunship, "LeftTurret", -3f, 2f, true), Turret(gunship, "RightTurret", 3f, 2f, true) };
		behavior.laserArray = new LaserTracker[2];
		// This needs turretArray filled first. laserArray[i] is the LaserTracker on the same
		// object as turretArray[i].
		for (int i = 0; i < 2; i++) behavior.laserArray[i] = behavior.turretArray[i].gameObject.AddComponent<LaserTracker>();
		gunship.AddComponent<Gunship_Difficulty>();
		Collision<Gunship_Collision>(gunship, new Color(1f, 0.5f, 0f), true);
		return gunship;
	}

	/// <summary>
	/// The Warship has three turrets and an empty, non-null laserArray.
	/// </summary>
	public static GameObject Warship() {
		GameObject warship = Ship("Warship", 20f);
		Warship_Behavior behavior = warship.AddComponent<Warship_Behavior>();
		behavior.turretArray = new Enemy_Turret[] { Turret(warship, "MainTurret", 0f, 6f, true), Turret(warship, "LeftTurret", -6f, 3f, true),
			Turret(warship, "RightTurret", 6f, 3f, true) };
		behavior.laserArray = new LaserTracker[0];
		// The three turrets share the gunship projectile pool. That property is set in
		// LevelPools.Build and holds null until then. LevelScene.Build runs LevelPools.Build
		// before BuildLevel creates the spawners that pass this method to Engine.Prefab. None of
		// the other enemies' turrets get a projectilePool here.
		foreach (Enemy_Turret turret in behavior.turretArray) turret.projectilePool = LevelPools.GunshipProjectiles;
		warship.AddComponent<Warship_Difficulty>();
		Collision<Warship_Collision>(warship, new Color(1f, 0f, 0f), true);
		return warship;
	}

	/// <summary>
	/// The Saucer's root holds the trigger (4), the AudioSource, the behaviour and the collision
	/// script. The visible base is a child, passed to both the behaviour and the collision as the
	/// meshed object. Its single turret does not fire from the turret position.
	/// </summary>
	public static GameObject Saucer() {
		GameObject saucer = Art.Obj("Saucer", null, "EnemyShip");
		LevelScene.Trigger(saucer, 4f);
		Art.Audio(saucer);
		GameObject saucerBase = Art.Visual("SaucerBase", saucer);
		Saucer_Behavior behavior = saucer.AddComponent<Saucer_Behavior>();
		behavior.saucerBase = saucerBase.transform;
		behavior.enemyTurret = Turret(saucer, "SaucerTurret", 0f, 3f, false);
		saucer.AddComponent<Saucer_Difficulty>();
		Collision<Saucer_Collision>(saucer, new Color(0f, 1f, 1f), false).meshedObject = saucerBase;
		return saucer;
	}

	public static GameObject Bomb() {
		GameObject bomb = Art.Obj("Bomb", null, "EnemyShip");
		LevelScene.Trigger(bomb, 3f);
		Art.Audio(bomb);
		GameObject mesh = Art.Visual("BombMesh", bomb);
		bomb.AddComponent<Bomb_Behavior>().bombMeshObject = mesh;
		bomb.AddComponent<Bomb_Difficulty>();
		Bomb_Collision collision = Collision<Bomb_Collision>(bomb, new Color(1f, 1f, 1f), true);
		collision.meshedObject = mesh;
		collision.explosionSound = Art.Clip("BombExplosion", 2f);
		// the blast hits what it reaches as a player shot does
		GameObject radius = Art.Obj("ExplosionRadius", bomb, "PlayerProjectile");
		LevelScene.Trigger(radius, 50f);
		radius.AddComponent<Explosion_Behavior>();
		radius.SetActive(false);
		collision.explosionRadius = radius;
		collision.explosionParticleSystem = LevelScene.Particles("BombBlast", bomb);
		collision.explosionParticleSystem.gameObject.SetActive(false);
		return bomb;
	}

	/// <summary>
	/// The Chaser's trail particles stay active, while its blast particles start inactive. The
	/// targeting plane is a visible child.
	/// </summary>
	public static GameObject Chaser() {
		GameObject chaser = Ship("Chaser", 2f);
		chaser.AddComponent<Chaser_Behavior>();
		chaser.AddComponent<Chaser_Difficulty>();
		Chaser_Collision collision = Collision<Chaser_Collision>(chaser, new Color(1f, 0f, 0f), false);
		collision.explosionSound = Art.Clip("ChaserExplosion", 1.5f);
		collision.trailParticleSystem = LevelScene.Particles("ChaserTrail", chaser);
		collision.explosionParticleSystem = LevelScene.Particles("ChaserBlast", chaser);
		collision.explosionParticleSystem.gameObject.SetActive(false);
		collision.targetingPlane = Art.Visual("TargetingPlane", chaser);
		return chaser;
	}

	public static GameObject Orbiter() {
		GameObject orbiter = Ship("Orbiter", 4f);
		Orbiter_Behavior behavior = orbiter.AddComponent<Orbiter_Behavior>();
		behavior.engineNoise = Art.Clip("OrbiterEngine", 3f);
		behavior.engineVolume = 0.3f;
		behavior.dashSound = Art.Clip("OrbiterDash", 1f);
		behavior.dashVolume = 0.5f;
		behavior.orbitalArray = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// Angles i·π/2 on a radius of 6 place the four orbitals at local (6, 0), (0, 6), (-6,
			// 0) and (0, -6) in x and z, up to floating-point rounding. Each one is its own tagged
			// target with a trigger, an AudioSource and a collision script.
			GameObject orbital = LevelScene.At(Art.Visual("Orbital" + (i + 1), orbiter, "EnemyShip"), 6f * Mathf.Cos(i * Mathf.PI / 2f), 6f * Mathf.Sin(i * Mathf.PI / 2f));
			LevelScene.Trigger(orbital, 1.5f);
			Art.Audio(orbital);
			Orbital_Collision orbitalCollision = Collision<Orbital_Collision>(orbital, new Color(1f, 0f, 1f), false);
			// Only the first orbital's collision script gets an explosion clip.
			if (i == 0) orbitalCollision.explodeSound = Art.Clip("OrbitalExplosion", 1f);
			behavior.orbitalArray[i] = orbital;
		}
		orbiter.AddComponent<Orbiter_Difficulty>();
		Collision<Orbiter_Collision>(orbiter, new Color(1f, 0f, 1f), true);
		return orbiter;
	}

	// A visible enemy body tagged "EnemyShip" with its trigger collider and AudioSource.
	static GameObject Ship(string name, float size) {
		GameObject ship = Art.Visual(name, null, "EnemyShip");
		LevelScene.Trigger(ship, size);
		Art.Audio(ship);
		return ship;
	}

	/// <summary>
	/// The hit clip is named after the object, so a Gunship gets "GunshipHit". Every enemy flashes
	/// white. The spark colour and the explosion size come from the caller.
	/// </summary>
	static T Collision<T>(GameObject go, Color spark, bool large) where T : Enemy_Collision {
		T collision = go.AddComponent<T>();
		collision.hitSound = Art.Clip(go.name + "Hit", 0.3f);
		collision.flashColor = new Color(1f, 1f, 1f);
		collision.sparkTrailColor = spark;
		collision.isLargeExplosion = large;
		return collision;
	}

	// The mines: a spinning mesh (its "MineSpin" animation kept at the enemies' time by CheckAnimationSpeed).
	static GameObject MineShape<B, D, C>(string name, float size, bool large) where B : Enemy_Behavior where D : Enemy_Difficulty where C : Enemy_Collision {
		// The type parameters choose the behaviour, difficulty and collision scripts. The mesh
		// child carries the Animation and CheckAnimationSpeed, and it is the collision script's
		// meshed object.
		GameObject mine = Art.Obj(name, null, "EnemyShip");
		LevelScene.Trigger(mine, size);
		Art.Audio(mine);
		GameObject mesh = Art.Visual(name + "Mesh", mine);
		mesh.AddComponent<Animation>();
		mesh.AddComponent<CheckAnimationSpeed>().animationName = "MineSpin";
		mine.AddComponent<B>();
		mine.AddComponent<D>();
		Collision<C>(mine, new Color(1f, 1f, 0f), large).meshedObject = mesh;
		return mine;
	}

	// The shooters: a body with one turret firing the shooter projectiles; the big one's shield plate faces the player.
	static GameObject ShooterShape(string name, float size, bool big) {
		// The size also shapes the shield. For BigShooter's 5, the shield sits at local (0, 0, -4)
		// with a 3-unit trigger of its own.
		GameObject shooter = Ship(name, size);
		Enemy_Turret turret = Turret(shooter, name + "Turret", 0f, 0f, false);
		// The shooter and its big form take different behaviour types, so the turret is assigned
		// in separate branches.
		if (big) shooter.AddComponent<BigShooter_Behavior>().turret = turret;
		else shooter.AddComponent<Shooter_Behavior>().turret = turret;
		if (big) {
			shooter.AddComponent<BigShooter_Difficulty>();
			GameObject shield = LevelScene.At(Art.Visual("Shield", shooter), 0f, -size * 0.8f);
			LevelScene.Trigger(shield, size * 0.6f);
			Art.Audio(shield);
			Shield_Collision shieldCollision = shield.AddComponent<Shield_Collision>();
			shieldCollision.shieldBounceSound = Art.Clip("ShieldBounce", 0.3f);
			shieldCollision.bounceVolume = 0.3f;
		}
		else shooter.AddComponent<Shooter_Difficulty>();
		return shooter;
	}

	/// <summary>
	/// The turret is a visible child at local (x, 0, z). Its mesh transform is its own transform.
	/// Every turret gets a spawn distance of 3 and the same "EnemyShot" clip name.
	/// </summary>
	static Enemy_Turret Turret(GameObject ship, string name, float x, float z, bool fromTurret) {
		GameObject turretObject = LevelScene.At(Art.Visual(name, ship), x, z);
		Art.Audio(turretObject);
		Enemy_Turret turret = turretObject.AddComponent<Enemy_Turret>();
		turret.firingSound = Art.Clip("EnemyShot", 0.4f);
		turret.spawnDistance = 3f;
		turret.isFireFromTurretPosition = fromTurret;
		turret.turretMeshTransform = turretObject.transform;
		return turret;
	}
}
