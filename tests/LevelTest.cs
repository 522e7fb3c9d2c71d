using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Helpers for the level tests that need a precise setup: a level scene loaded through the engine, stepped by hand.
public abstract class LevelTest {

	/// <summary>
	/// Log times therefore advance by 0.03 per frame.
	/// </summary>
	protected const float Frame = 1f / 30f;
	protected readonly List<string> loads = new List<string>();

	protected Game_Manager Manager { get { return GameObject.FindWithTag("GameManager").GetComponent<Game_Manager>(); } }
	protected Player_Attributes Attributes { get { return Manager.GetPlayerAttributes(); } }
	protected GameTime Clock { get { return Manager.GetGameTime(); } }
	protected GameObject Ship { get { return GameObject.FindWithTag("PlayerShip"); } }
	protected Level Level { get { return Object.FindObjectOfType<Level>(); } }
	protected Master_Object_Pool Pools { get { return GameObject.FindWithTag("MasterObjectPool").GetComponent<Master_Object_Pool>(); } }

	// Loads the level (Awake done, no frame yet); other scenes' loads are only recorded.
	protected void Load(string level) {
		Engine.Reset();
		Engine.RegisterScene(level, () => LevelScene.Build(level));
		// Loads of any scene are recorded in loads instead of run.
		Engine.LevelLoadRequested = loads.Add;
		Engine.LoadScene(level);
	}

	protected void Run(float seconds) {
		// Seconds are rounded to whole frames: Run(0.1f) is 3 frames, Run(21f) is 630.
		for (int i = 0; i < Mathf.RoundToInt(seconds / Frame); i++) Engine.Step(Frame);
	}

	protected void Hold(string input, float seconds) {
		Engine.Press(input);
		Run(seconds);
		Engine.Release(input);
	}

	protected static GameObject Find(string name) {
		// First throws when no scene object has that name.
		return Engine.SceneObjects.First(o => o.name == name);
	}

	protected static string Text(string name) {
		GameObject o = Find(name);
		// A UILabel's text if there is one, else the TextMesh's.
		return o.GetComponent<UILabel>() != null ? o.GetComponent<UILabel>().text : o.GetComponent<TextMesh>().text;
	}

	protected Enemy_Spawner Spawner(string field) {
		// Reads the Level's public spawner field by name, e.g. "mineSpawner".
		return (Enemy_Spawner)typeof(Level).GetField(field).GetValue(Level);
	}

	protected Enemy_Spawner[] Spawners() {
		// Every Enemy_Spawner field of the Level.
		return typeof(Level).GetFields().Where(f => f.FieldType == typeof(Enemy_Spawner)).Select(f => (Enemy_Spawner)f.GetValue(Level)).ToArray();
	}

	// An enemy from the spawner's pool at an offset from the ship, set up as Enemy_Spawner spawns one.
	protected GameObject Spawn(string spawner, float x, float z, int difficulty = 0) {
		GameObject enemy = Spawner(spawner).enemyPool.requestObject();
		enemy.transform.position = Ship.transform.position + new Vector3(x, 0f, z);
		// Objects without Enemy_Behavior are only placed and activated.
		if (enemy.GetComponent<Enemy_Behavior>() != null) {
			enemy.GetComponent<Enemy_Behavior>().SpawnProcess();
			enemy.GetComponent<Enemy_Difficulty>().SetDifficultyLevel(difficulty);
		}
		enemy.SetActive(true);
		return enemy;
	}

	// How far the object moves in each of the next frames.
	protected float[] Steps(GameObject moving, int frames) {
		float[] steps = new float[frames];
		for (int i = 0; i < frames; i++) {
			Vector3 before = moving.transform.position;
			Engine.Step(Frame);
			steps[i] = Vector3.Distance(before, moving.transform.position);
		}
		return steps;
	}

	protected float Distance(GameObject enemy) {
		return Vector3.Distance(enemy.transform.position, Ship.transform.position);
	}

	// An enemy projectile from the pool, coming at the ship from that offset.
	protected void Shoot(Generic_Pool pool, float x, float z) {
		GameObject projectile = pool.requestObject();
		Enemy_Projectile script = projectile.GetComponent<Enemy_Projectile>();
		script.ResetStartPosition();
		script.SetSpeed(20f);
		projectile.transform.position = Ship.transform.position + new Vector3(x, 0f, z);
		// Facing the reverse of the offset: from 6 ahead, the shot points back along -z at the
		// ship.
		projectile.transform.rotation = Quaternion.LookRotation(new Vector3(-x, 0f, -z));
		projectile.SetActive(true);
	}
}
