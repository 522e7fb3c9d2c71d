/*
 * Spawns pooled enemies at random points in a band around the player. Update spawns them one at a
 * time on a game-time schedule, and the public SpawnEnemies and SpawnEnemiesInBounds methods spawn
 * batches through coroutines. Awake caches the game manager, player transform, game clock and
 * master pool, so the objects tagged GameManager and MasterObjectPool must exist before it runs.
 * Every spawn goes through SpawnEnemy, which takes an object from enemyPool, places it, sets its
 * difficulty and pushes nextSpawnTime forward. The remaining methods act on the pool's active
 * enemies: destroying them all, testing whether any is visible and sending distant ones to rush
 * the player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Enemy_Spawner : MonoBehaviour
{
	public Generic_Pool enemyPool;
	/// <summary>
	/// Number of enemies spawned once, as a batch, in the first Update; zero or less means no
	/// instant batch.
	/// </summary>
	public int instantSpawn;
	
	protected Master_Object_Pool masterPool;
	protected Game_Manager gameManager;
	protected GameTime gameTime;
	protected Transform playerTransform;
	
	protected float spawnFrequency;
	/// <summary>
	/// Game-clock time after which Update may spawn the next enemy; every successful SpawnEnemy
	/// rewrites it, including spawns from batches.
	/// </summary>
	protected float nextSpawnTime;
	protected int difficulty;
	protected bool isInstantSpawn;
	
	// Must be edited along with Enemy_Behavior Wander():
	protected float maxDistanceFromPlayer = 100; 
	protected float minDistanceFromPlayer = 50;	

	private void Awake()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>();
		playerTransform = gameManager.playerShip.transform;
		
		gameTime = gameManager.GetGameTime();
		masterPool = GameObject.FindGameObjectWithTag("MasterObjectPool").GetComponent<Master_Object_Pool>();
	}
	
	/// <summary>
	/// Picks a point at the player's height, offset on x and z so that at least one axis is at
	/// least minDistanceFromPlayer away. It returns Vector3.zero when there is no active player,
	/// and SpawnEnemy reads that as "do not spawn". Example: the first branch draws x = 70 and z =
	/// 20; if the sign factors come out -1 and 1 and the player stands at (10, 5, 10), the result
	/// is (-60, 5, 30).
	/// </summary>
	protected Vector3 GetRandomPosition()
	{
		if (playerTransform == null)
			return Vector3.zero;
			
		if (!playerTransform.gameObject.activeSelf) // don't spawn enemies if player is dead
			return Vector3.zero;
		
		Vector3 playerPosition = playerTransform.position;
		float xValue; float zValue;
	
		// Both x and z could be near 50, so exclude this case
		if (WillUtils.GetRandomBoolean())
		{		
			xValue = Random.Range(minDistanceFromPlayer, maxDistanceFromPlayer); 
			zValue = Random.Range(0, maxDistanceFromPlayer);
		}
		else
		{
			xValue = Random.Range(0, maxDistanceFromPlayer);
			zValue = Random.Range(minDistanceFromPlayer, maxDistanceFromPlayer);
		}
		
		// Use same y-axis as player
		float yValue = playerPosition.y;
		
		// Each axis gets its own factor from WillUtils.GetRandomPositiveNegative, so the offset
		// can fall on either side of the player.
		xValue = xValue * WillUtils.GetRandomPositiveNegative();
		zValue = zValue * WillUtils.GetRandomPositiveNegative();
		
		float XSpawnPosition = xValue + playerPosition.x;
		float ZSpawnPosition = zValue + playerPosition.z;
		
		return new Vector3(XSpawnPosition, yValue, ZSpawnPosition);
	}
	
	/// <summary>
	/// Uses the same band as GetRandomPosition, but keeps redrawing until the point lies inside the
	/// level bounds from the game manager. The loop only ends once a draw lands inside, so the band
	/// around the player has to overlap the bounds.
	/// </summary>
	protected Vector3 GetInBoundsPosition()
	{
		if (playerTransform == null)
			return Vector3.zero;
			
		if (!playerTransform.gameObject.activeSelf) // don't spawn enemies if player is dead
			return Vector3.zero;
		
		Vector3 playerPosition = playerTransform.position;
		float randomX; float randomZ;
		float rightBound = gameManager.GetLevelBounds().rightBound;
		float leftBound = gameManager.GetLevelBounds().leftBound;
		float upperBound = gameManager.GetLevelBounds().upperBound;
		float lowerBound = gameManager.GetLevelBounds().lowerBound;
		
		do
		{
			float xValue; float zValue;

			if (WillUtils.GetRandomBoolean())
			{		
				xValue = Random.Range(minDistanceFromPlayer, maxDistanceFromPlayer); 
				zValue = Random.Range(0, maxDistanceFromPlayer);
			}
			else
			{
				xValue = Random.Range(0, maxDistanceFromPlayer);
				zValue = Random.Range(minDistanceFromPlayer, maxDistanceFromPlayer);
			}
			
			xValue = xValue * WillUtils.GetRandomPositiveNegative();
			zValue = zValue * WillUtils.GetRandomPositiveNegative();
			
			randomX = xValue + playerPosition.x;
			randomZ = zValue + playerPosition.z;
		}
		while(randomX > rightBound || randomX < leftBound || randomZ > upperBound || randomZ < lowerBound); // ensure enemy doesn't spawn outside level bounds
		
		// Use same y-axis as player
		float yValue = playerPosition.y;
		
		return new Vector3(randomX, yValue, randomZ);
	}
	
	protected void SetEnemyPool(Generic_Pool thisPool)
	{
		enemyPool = thisPool;
	}
	
	public void SetSpawnFrequency(float frequency)
	{
		spawnFrequency = frequency;
	}
	
	public void SetDifficulty(int difficultyLevel)
	{
		this.difficulty = difficultyLevel;
	}
	
	/// <summary>
	/// The one-time instant batch comes first. Timed spawning then runs only when spawnFrequency is
	/// positive and game time has passed nextSpawnTime. Example: a frequency of 2 and a spawn at
	/// time 10 put the next spawn after time 12. If the pool has nothing free, nextSpawnTime is not
	/// advanced, so a spawn is tried again every frame.
	/// </summary>
	private void Update()
	{
		if (!isInstantSpawn && instantSpawn > 0) // spawn enemies instantly once
		{
			SpawnEnemies(instantSpawn);
			isInstantSpawn = true;
		}
		
		if (spawnFrequency <= 0) return;
			
		if (gameTime.GetTime() <= nextSpawnTime) return;
		
		if (playerTransform == null) return;
		
		SpawnEnemy(GetRandomPosition()); // set random position
	}
	
	/// <summary>
	/// Returns the placed enemy, or null when the position is Vector3.zero or the pool returns
	/// nothing. SpawnProcess and the difficulty level are applied before SetActive(true). An object
	/// with Enemy_Behavior is expected to carry Enemy_Difficulty as well.
	/// </summary>
	private GameObject SpawnEnemy(Vector3 spawnVector)
	{			
		if (spawnVector == Vector3.zero) return null; // no position: the player is dead
		
		GameObject newEnemy = enemyPool.requestObject();
		
		if (newEnemy == null) return null;
		
		newEnemy.transform.position = spawnVector;
		
		if (newEnemy.GetComponent<Enemy_Behavior>() != null)
		{
			newEnemy.GetComponent<Enemy_Behavior>().SpawnProcess();
			Enemy_Difficulty newEnemyDifficulty = newEnemy.GetComponent<Enemy_Difficulty>();
			newEnemyDifficulty.SetDifficultyLevel(this.difficulty);
		}
		
		newEnemy.SetActive(true);
		
		nextSpawnTime = gameTime.GetTime() + spawnFrequency; // increases next spawn time using game time
		
		return newEnemy; // can be useful to control the newly spawned enemy
	}
	
	// public methods can be used to call spawning outside of update loop
	
	public void SpawnEnemiesInBounds(int enemyCount) 
	{
		StartCoroutine(SpawnBatchInBounds(enemyCount, null));
	}
	
	public void SpawnEnemiesInBounds(int enemyCount, List<GameObject> objectList) // same as above, but keeps center object as an argument, can add to group
	{
		StartCoroutine(SpawnBatchInBounds(enemyCount, objectList));
	}
	
	public void SpawnEnemies(int enemyCount) 
	{
		StartCoroutine(SpawnBatch(enemyCount, null));
	}
	
	public void SpawnEnemies(int enemyCount, List<GameObject> objectList) // same as above, but keeps center object as an argument, can add to group
	{
		StartCoroutine(SpawnBatch(enemyCount, objectList));
	}
	
	/// <summary>
	/// Spawns one enemy, then waits one frame plus framesToWait extra frames before the next.
	/// framesToWait is 0 to 3 and is drawn once per batch. Example: framesToWait 2 and enemyCount 5
	/// put the spawns 3 frames apart. When a list is given, each result is added to it, including
	/// null from a failed spawn.
	/// </summary>
	private IEnumerator SpawnBatch(int enemyCount, List<GameObject> objectList)
	{
		int totalSpawned = 0;
		int framesToWait = Random.Range(0, 4);
		
		while (totalSpawned < enemyCount)
		{
			if (objectList == null)
				SpawnEnemy(GetRandomPosition());
			else
				objectList.Add(SpawnEnemy(GetRandomPosition()));
			
			totalSpawned++;
			yield return null;
			
			for (int i = 0; i < framesToWait; i++)
				yield return null;
		}
	}
	
	/// <summary>
	/// Spawns one in-bounds enemy per frame until enemyCount attempts have been made; failed
	/// attempts still count toward the total.
	/// </summary>
	private IEnumerator SpawnBatchInBounds(int enemyCount, List<GameObject> objectList)
	{
		int totalSpawned = 0;
		
		while (totalSpawned < enemyCount)
		{
			if (objectList == null)
				SpawnEnemy(GetInBoundsPosition());
			else
				objectList.Add(SpawnEnemy(GetInBoundsPosition()));
			
			totalSpawned++;
			yield return null;
		}
	}
	
	public GameObject[] GetAciveEnemies()
	{
		return enemyPool.GetAllActiveObjects();
		
	}
	
	/// <summary>
	/// Passes each active enemy to the DestroyProcess of the Enemy_Collision found on it or its
	/// children; null and inactive entries are skipped.
	/// </summary>
	public void DestroyAllEnemies()
	{
		GameObject[] activeEnemies = enemyPool.GetAllActiveObjects();
		
		foreach (GameObject thisEnemy in activeEnemies)
		{
			
			if (thisEnemy == null)
				continue;
			
			if (!thisEnemy.activeSelf)
				continue;
				
			Enemy_Collision enemyCollision = thisEnemy.GetComponentInChildren<Enemy_Collision>();
			
			if (enemyCollision != null)
				enemyCollision.DestroyProcess();
		}
	}
	
	/// <summary>
	/// Returns true as soon as the first Renderer found on an active enemy or its children is
	/// visible to any camera.
	/// </summary>
	public bool IsEnemyVisible()
	{
		GameObject[] activeEnemies = enemyPool.GetAllActiveObjects();
		
		foreach (GameObject thisEnemy in activeEnemies)
		{
			
			if (thisEnemy == null)
				continue;
			
			if (!thisEnemy.activeSelf)
				continue;
			
			Renderer enemyRenderer = thisEnemy.GetComponentInChildren<Renderer>();
			
			if (enemyRenderer.isVisible)
				return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Sends up to maxEnemiesToRush enemies at the player, but only when none is on screen, and
	/// returns how many were sent. Enemies are taken in pool order, and only those more than 40
	/// units from the player count. Example: a maximum of 2 with distances 30, 60, 80 and 90 rushes
	/// the enemies at 60 and 80 and returns 2.
	/// </summary>
	public int RushEnemies(int maxEnemiesToRush)
	{
		int enemiesRushed = 0;
		
		if (maxEnemiesToRush <= 0)
			return enemiesRushed;
			
		bool isOnScreen = IsEnemyVisible();
	
		if (isOnScreen)
			return enemiesRushed;
		
		GameObject[] activeEnemies = enemyPool.GetAllActiveObjects();
		
		if (activeEnemies.Length == 0)
			return enemiesRushed;
		
		for (int i = 0; enemiesRushed < maxEnemiesToRush && i < activeEnemies.Length; i++)
		{
			float distance = Vector3.Distance(activeEnemies[i].transform.position, playerTransform.position);
			
			if (distance > 40)
			{
				activeEnemies[i].GetComponent<Enemy_Behavior>().RushPlayer();
				enemiesRushed++;
			}
		}
		
		return enemiesRushed;
	}
}
