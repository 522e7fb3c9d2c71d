/*
 * Tests three game scripts on their own with a few bare objects: GameTime's pause and enemy time
 * modifier, Level_Bounds' extent from four corner objects, and Generic_Pool's handing out and
 * reuse of inactive clones. Each test resets the engine first, builds only the objects it needs
 * and steps the engine before it asserts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the game's jobs rest on, through its scripts with a few objects.
public class CoreRuleTests {

	[Fact]
	public void GameTimePausesAndKeepsItsModifiers(){
		Engine.Reset();
		GameTime gameTime = new GameObject("GameTime").AddComponent<GameTime>();
		gameTime.SetEnemyDeltaModifier(0.5f);
		Engine.Step(1f);
		// These readings are taken after the first step and serve as the baseline. Every later
		// assert is measured from them, so whatever the first frame adds doesn't matter.
		float time = gameTime.GetTime();
		float enemyTime = gameTime.GetEnemyTime();
		Engine.Step(1f);
		Assert.Equal(time + 1f, gameTime.GetTime());
		Assert.Equal(enemyTime + 0.5f, gameTime.GetEnemyTime());

		// While paused, a one-second step leaves both clocks at the baseline plus one step, and
		// the player's delta reads 0.
		gameTime.SetPaused(true);
		Engine.Step(1f);
		Assert.Equal(time + 1f, gameTime.GetTime());
		Assert.Equal(enemyTime + 0.5f, gameTime.GetEnemyTime());
		Assert.Equal(0f, gameTime.GetPlayerDeltaTime());

		// After unpausing, the 0.5 modifier still holds: enemy delta 0.5 against player delta 1,
		// and game time reaches time + 2.
		gameTime.SetPaused(false);
		Engine.Step(1f);
		Assert.Equal(time + 2f, gameTime.GetTime());
		Assert.Equal(0.5f, gameTime.GetEnemyDeltaTime());
		Assert.Equal(1f, gameTime.GetPlayerDeltaTime());
	}

	[Fact]
	public void LevelBoundsSpanTheirFourCorners(){
		Engine.Reset();
		// The corners' extremes are x -15 and 40 and z 30 and -25. After one frame the left and
		// right bounds must come from the x extremes and the upper and lower bounds from the z
		// extremes.
		Level_Bounds bounds = Rig.Bounds(new Vector3(5, 0, 30), new Vector3(40, 0, 10), new Vector3(20, 0, -25), new Vector3(-15, 0, -5));
		Engine.Step(1f / 30);
		Assert.Equal(new float[]{-15, 40, 30, -25}, new float[]{bounds.leftBound, bounds.rightBound, bounds.upperBound, bounds.lowerBound});
		// (39, 0, 29) lies just inside on both axes. x 41 passes the right bound and z -26 the
		// lower one.
		Assert.True(bounds.IsWithinBounds(new Vector3(39, 0, 29)));
		Assert.False(bounds.IsWithinBounds(new Vector3(41, 0, 0)));
		Assert.False(bounds.IsWithinBounds(new Vector3(0, 0, -26)));
	}

	[Fact]
	public void GenericPoolHandsOutInactiveClonesAndReusesThem(){
		Engine.Reset();
		GameObject template = Engine.Prefab(() => new GameObject("Spark"));
		Generic_Pool pool = new GameObject("SparkPool").AddComponent<Generic_Pool>();
		pool.pooledObject = template;
		pool.poolSize = 4;
		// poolSize is set before the first step, and after that step the pool must yield exactly
		// four distinct objects.
		Engine.Step(1f / 30);

		List<GameObject> handedOut = new List<GameObject>();
		for(int i = 0; i < 4; i++){
			GameObject spark = pool.requestObject();
			Assert.False(spark.activeSelf);
			Assert.NotSame(template, spark);
			Assert.Same(pool.transform, spark.transform.parent);
			// Activating each object handed out is what keeps a later request from returning it,
			// so with all four active the fifth request gives null.
			spark.SetActive(true);
			handedOut.Add(spark);
		}
		Assert.Equal(4, handedOut.Distinct().Count());
		Assert.Null(pool.requestObject());

		// Deactivating one object makes it available again, and that same object is the next one
		// handed out.
		handedOut[1].SetActive(false);
		Assert.Same(handedOut[1], pool.requestObject());
	}
}
