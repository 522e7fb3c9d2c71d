/*
 * Level tests that load the City scene and drive the ship and the enemies through spawners, held
 * keys and timed runs. They then check hit points, score, kill counts, pooled debris and
 * projectiles, distances and camera height. Load, Run, Hold, Spawn, Steps, Frame, Distance and the
 * Clock, Manager, Pools, Ship and Attributes handles are inherited from LevelTest.
 */
using UnityEngine;
using Xunit;

// The enemies: hit and destroyed by the player's shots, closing on the player, their turrets firing.
public class EnemyTests : LevelTest {

	[Fact]
	public void AnEnemyHitLosesHitPointsThenIsDestroyedWithScoreKillAndDebris() {
		Load("City");
		Run(0.1f);
		// A modifier of 0 scales enemy time to nothing, as the GameTime test shows for 0.5, so the
		// saucer stays where it was spawned while it is shot.
		Clock.SetEnemyDeltaModifier(0f);
		GameObject saucer = Spawn("saucerSpawner", 20f, 0f);
		Hold("RightArrow", 0.3f);
		// After 0.3 s of holding RightArrow the saucer reads 2 hit points and nothing has been
		// scored yet.
		Assert.Equal(2, saucer.GetComponent<Saucer_Collision>().GetHitPoints());
		Assert.Equal(0, Manager.getScore());
		Hold("RightArrow", 1f);
		Run(0.1f);
		// Once destroyed, the saucer is inactive and its hit points read 3 again. The kill gives
		// 1500 points, one kill and two active pieces from the saucer debris pool.
		Assert.False(saucer.activeSelf);
		Assert.Equal(3, saucer.GetComponent<Saucer_Collision>().GetHitPoints());
		Assert.Equal(1500, Manager.getScore());
		Assert.Equal(1, Manager.GetTotalKills());
		Assert.Equal(2, Pools.GetSaucerDebrisPool().GetAllActiveObjects().Length);

		Run(0.5f);
		// Spawned only 6 units away, this mine must count as a close-range kill. The score rises
		// by 2 * 100, and one bonus label and one mine debris piece become active.
		GameObject mine = Spawn("mineSpawner", 6f, 0f);
		Hold("RightArrow", 0.2f);
		Assert.False(mine.activeSelf);
		Assert.Equal(1500 + 2 * 100, Manager.getScore());
		Assert.Equal(2, Manager.GetTotalKills());
		Assert.Equal(1, Manager.GetCloseRangeKills());
		Assert.Single(Pools.GetScoreBonusLabelPool().GetAllActiveObjects());
		Assert.Single(Pools.GetMineDebrisPool().GetAllActiveObjects());
	}

	[Theory]
	[InlineData("mineSpawner", null)]
	[InlineData("bigMineSpawner", null)]
	[InlineData("spinnerSpawner", null)]
	[InlineData("chaserSpawner", null)]
	[InlineData("orbiterSpawner", null)]
	[InlineData("shooterSpawner", "Shooter")]
	[InlineData("bigShooterSpawner", "Shooter")]
	[InlineData("gunshipSpawner", "Gunship")]
	[InlineData("warshipSpawner", "Gunship")]
	[InlineData("saucerSpawner", "Saucer")]
	public void EachEnemyKindClosesOnThePlayerAndTheTurretsFire(string spawner, string projectiles) {
		Load("City");
		Attributes.SetInvincible(true);
		Run(0.1f);
		// With the ship invincible, each kind spawned 40 units away must end up between 1 and 39
		// units from the ship after one second.
		GameObject enemy = Spawn(spawner, 0f, 40f);
		Run(1f);
		Assert.InRange(Distance(enemy), 1f, 39f);
		if (projectiles == null) return;
		// The pool is found by reflection from a field named after the lower-cased kind plus
		// ProjectilePool. For example, "Gunship" gives gunshipProjectilePool on
		// Master_Object_Pool.
		Generic_Pool pool = (Generic_Pool)typeof(Master_Object_Pool).GetField(projectiles.ToLower() + "ProjectilePool").GetValue(Pools);
		// The enemy is placed 15 units from the ship along z and stepped one frame at a time for
		// at most 60 frames, until any projectile of that pool is active.
		enemy.transform.position = Ship.transform.position + new Vector3(0f, 0f, 15f);
		bool fired = false;
		for (int i = 0; i < 60 && !fired; i++) {
			Engine.Step(Frame);
			fired = pool.GetAllActiveObjects().Length > 0;
		}
		Assert.True(fired);
	}

	[Theory]
	[InlineData("mineSpawner")]
	[InlineData("bigMineSpawner")]
	public void AMineNearThePlayerKeepsItsSpeedAsItAimsAhead(string spawner) {
		Load("City");
		Attributes.SetInvincible(true);
		Run(0.1f);
		GameObject mine = Spawn(spawner, 0f, 8f);
		float[] steps = Steps(mine, 2); // the first step sets its point ahead of the player
		// The two values from Steps must agree to three decimal places.
		Assert.Equal(steps[1], steps[0], 3);
	}

	[Fact]
	public void AWarshipZoomsTheCameraOutEachTimeItComes() {
		Load("City");
		Attributes.SetInvincible(true);
		Run(0.1f);
		Camera_Behavior camera = GameObject.FindWithTag("MainCamera").GetComponent<Camera_Behavior>();
		GameObject warship = Spawn("warshipSpawner", 0f, 60f);
		// With a warship present for 6.5 s the camera height must be 40. After its spawner
		// destroys all enemies, 1.5 s must bring the height back to defaultCameraHeight.
		Run(6.5f);
		Assert.Equal(40f, camera.GetHeight());
		Spawner("warshipSpawner").DestroyAllEnemies();
		Run(1.5f);
		Assert.Equal(camera.defaultCameraHeight, camera.GetHeight());
		// The same warship is brought back by hand: placed 60 units from the ship, SpawnProcess
		// called, then activated. The zoom to 40 must happen again.
		warship.transform.position = Ship.transform.position + new Vector3(0f, 0f, 60f); // back from the pool, as its spawner brings it
		warship.GetComponent<Enemy_Behavior>().SpawnProcess();
		warship.SetActive(true);
		Run(6.5f);
		Assert.Equal(40f, camera.GetHeight());
	}

	[Fact]
	public void TurretsHoldTheirFireWhileTheirProjectilePoolIsSpent() {
		Load("City");
		Attributes.SetInvincible(true);
		Run(0.1f);
		GameObject warship = Spawn("warshipSpawner", 0f, 40f);
		Generic_Pool pool = Pools.GetGunshipProjectilePool();
		// Every projectile of the gunship pool is requested by index, moved 300 units down z from
		// the ship and activated. After 3 s the warship must still be active and the whole pool
		// still active.
		for (int i = 0; i < pool.poolSize; i++) {
			GameObject projectile = pool.requestObject(i);
			projectile.transform.position = Ship.transform.position + new Vector3(0f, 0f, -300f);
			projectile.SetActive(true);
		}
		Run(3f);
		Assert.True(warship.activeSelf);
		Assert.Equal(pool.poolSize, pool.GetAllActiveObjects().Length);
	}

	[Fact]
	public void AnOrbitalShotDownComesBackWithItsOrbiterAndFallsAgain() {
		Load("City");
		Run(0.1f);
		Clock.SetEnemyDeltaModifier(0f);
		GameObject orbiter = Spawn("orbiterSpawner", 20f, 0f);
		// Orbital 2 is watched over two rounds. Each round, SpawnProcess must bring it back
		// active, and 0.3 s of fire plus 1.2 s of running must leave it inactive.
		GameObject orbital = orbiter.GetComponent<Orbiter_Behavior>().orbitalArray[2];
		for (int i = 0; i < 2; i++) {
			orbiter.GetComponent<Orbiter_Behavior>().SpawnProcess();
			Assert.True(orbital.activeSelf);
			Hold("RightArrow", 0.3f);
			Run(1.2f);
			Assert.False(orbital.activeSelf);
		}
		// The orbiter itself survives both rounds.
		Assert.True(orbiter.activeSelf);
	}
}
