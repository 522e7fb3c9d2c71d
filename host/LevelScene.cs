// Builds the level scenes City, Mountains, Ocean and Survival: the GameManager, the level bounds, the main camera, the
// player ship, the master object pool, the in-game GUI and notifications, and the level object with its Level script,
// its eleven enemy spawners and their enemy pools, the wave notification and the ContinuityManager.
using UnityEngine;

/// <summary>
/// Build runs its steps in order. The manager and bounds come first, then the camera, player, pools
/// and GUI, and finally the level with its spawners.
/// </summary>
public static class LevelScene {

	/// <summary>
	/// PlayHeight is the y of both the player ship and the bounds corners. BoundsSize is the
	/// half-width, so the corners at ±120 enclose a 240 by 240 square.
	/// </summary>
	public const float PlayHeight = 10f;
	public const float BoundsSize = 120f;

	/// <summary>
	/// LevelGui.Build needs the Game_Manager, because it writes the manager's notification fields.
	/// LevelPools.Build runs before BuildLevel, so GunshipProjectiles is set by the time the
	/// spawners' prefabs are made.
	/// </summary>
	public static void Build(string level) {
		GameObject managerObject = Art.Obj("GameManager", null, "GameManager");
		Game_Manager manager = managerObject.AddComponent<Game_Manager>();
		manager.gameTime = managerObject.AddComponent<GameTime>();
		managerObject.AddComponent<Player_Attributes>();
		// The Upgrade_Manager gets a palette of six colours.
		managerObject.AddComponent<Upgrade_Manager>().colorArray = new Color[] { new Color(1f, 1f, 0f), new Color(1f, 0.5f, 0f),
			new Color(0f, 1f, 1f), new Color(1f, 0f, 1f), new Color(0f, 1f, 0f), new Color(1f, 1f, 1f) };
		managerObject.AddComponent<ScoreManager>();
		managerObject.AddComponent<InputManager>();
		manager.levelBounds = Bounds();

		GameObject camera = Art.Obj("MainCamera", null, "MainCamera");
		camera.transform.position = new Vector3(0f, 30f, 0f);
		// A 90° turn about x points the camera's forward axis straight down. From y = 30 it looks
		// onto the play plane at y = 10, 20 units below.
		camera.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
		camera.AddComponent<Camera>();
		camera.AddComponent<Camera_Behavior>();
		// The one fade plane built here is handed on to the Level script in BuildLevel.
		FadePlaneBehavior fade = FadePlane.Build(camera);

		manager.playerShip = LevelPlayer.Build();
		LevelPools.Build();
		LevelGui.Build(manager);
		BuildLevel(level, fade);
	}

	static Level_Bounds Bounds() {
		GameObject bounds = Art.Obj("LevelBounds");
		Level_Bounds levelBounds = bounds.AddComponent<Level_Bounds>();
		levelBounds.topLeft = Corner("TopLeft", bounds, -1f, 1f);
		levelBounds.topRight = Corner("TopRight", bounds, 1f, 1f);
		levelBounds.bottomRight = Corner("BottomRight", bounds, 1f, -1f);
		levelBounds.bottomLeft = Corner("BottomLeft", bounds, -1f, -1f);
		return levelBounds;
	}

	static Transform Corner(string name, GameObject bounds, float x, float z) {
		GameObject corner = Art.Obj(name, bounds);
		// The signs pick the corner. TopLeft (-1, 1) lands at (-120, 10, 120).
		corner.transform.position = new Vector3(x * BoundsSize, PlayHeight, z * BoundsSize);
		return corner.transform;
	}

	/// <summary>
	/// An unknown name throws only after the rest of the scene and the empty level object already
	/// exist.
	/// </summary>
	static void BuildLevel(string level, FadePlaneBehavior fade) {
		GameObject levelObject = Art.Obj(level);
		Level script;
		switch (level) {
			case "City": script = levelObject.AddComponent<City>(); break;
			case "Mountains": script = levelObject.AddComponent<Mountains>(); break;
			case "Ocean": script = levelObject.AddComponent<Ocean>(); break;
			case "Survival": script = levelObject.AddComponent<Survival>(); break;
			default: throw new System.ArgumentException("no level named " + level);
		}
		// Each level gets two tracks, named level + "Theme" and level + "Theme2".
		script.levelMusicTracks = new AudioClip[] { Art.Clip(level + "Theme", 150f), Art.Clip(level + "Theme2", 150f) };
		script.fadePlane = fade;
		// The last argument is the pool size, so up to 200 mines but only 2 warships.
		script.mineSpawner = Spawner(levelObject, "Mine", LevelEnemies.Mine, 200);
		script.bigMineSpawner = Spawner(levelObject, "BigMine", LevelEnemies.BigMine, 20);
		script.spinnerSpawner = Spawner(levelObject, "Spinner", LevelEnemies.Spinner, 120);
		script.shooterSpawner = Spawner(levelObject, "Shooter", LevelEnemies.Shooter, 80);
		script.bigShooterSpawner = Spawner(levelObject, "BigShooter", LevelEnemies.BigShooter, 20);
		script.gunshipSpawner = Spawner(levelObject, "Gunship", LevelEnemies.Gunship, 4);
		script.warshipSpawner = Spawner(levelObject, "Warship", LevelEnemies.Warship, 2);
		script.saucerSpawner = Spawner(levelObject, "Saucer", LevelEnemies.Saucer, 10);
		script.bombSpawner = Spawner(levelObject, "Bomb", LevelEnemies.Bomb, 6);
		script.chaserSpawner = Spawner(levelObject, "Chaser", LevelEnemies.Chaser, 50);
		script.orbiterSpawner = Spawner(levelObject, "Orbiter", LevelEnemies.Orbiter, 4);

		// The wave notification is a TextMesh child of the level. It is switched off after
		// WaveNotification is added.
		GameObject wave = Text("WaveNotification", levelObject).gameObject;
		script.thisWaveNotification = wave.AddComponent<WaveNotification>();
		wave.SetActive(false);
		Art.Obj("ContinuityManager", levelObject).AddComponent<ContinuityManager>();
	}

	// An enemy spawner with the pool of its enemy kind, the pooled enemies kept unparented.
	static Enemy_Spawner Spawner(GameObject level, string enemy, System.Func<GameObject> prefab, int size) {
		// Each spawner object holds both its pool and the Enemy_Spawner. The pool gets the enemy
		// prefab and is not parented.
		GameObject spawnerObject = Art.Obj(enemy + "Spawner", level);
		Generic_Pool pool = spawnerObject.AddComponent<Generic_Pool>();
		pool.pooledObject = Engine.Prefab(prefab);
		pool.isParented = false;
		pool.poolSize = size;
		Enemy_Spawner spawner = spawnerObject.AddComponent<Enemy_Spawner>();
		spawner.enemyPool = pool;
		return spawner;
	}

	// Shared shapes of the level's objects.

	public static BoxCollider Trigger(GameObject go, float size) {
		// The trigger is a cube whose side is size on all three axes.
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(size, size, size);
		return box;
	}

	public static GameObject At(GameObject go, float x, float z) {
		// At sets the local y to 0, so the child keeps its parent's height.
		go.transform.localPosition = new Vector3(x, 0f, z);
		return go;
	}

	public static ParticleSystem Particles(string name, GameObject parent) {
		return Art.Visual(name, parent).AddComponent<ParticleSystem>();
	}

	// A Generic_Particle_System: its particle system with a renderer, and sub-emitters as children.
	public static Generic_Particle_System Effect(string name, GameObject parent = null, int subEmitters = 0) {
		// Sub-emitters are children numbered from 1, so "Sparks" with 2 gets SparksSub1 and
		// SparksSub2. The Generic_Particle_System goes on the root effect last.
		GameObject effect = Particles(name, parent).gameObject;
		for (int i = 1; i <= subEmitters; i++) Particles(name + "Sub" + i, effect);
		return effect.AddComponent<Generic_Particle_System>();
	}

	public static TextMesh Text(string name, GameObject parent) {
		// The text is a TextMesh on a visible object under the given parent.
		return Art.Visual(name, parent).AddComponent<TextMesh>();
	}
}
