/*
 * Runs level 2 with the same frame loop as level 1 but its own wave contents: Start registers
 * level 2 and starts music. Update fades in, checks for game over, then either ends the level or
 * moves to the wave DetermineWave reports. Each wave method clears spawners and the tracked list
 * first, spawns or schedules enemies, sets a 20 second limit where it sets one, and shows the wave
 * number except in wave 0.
 */
using UnityEngine;

public class Ocean : Level {
	
	bool isFinished = false;
	
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>();
		gameTime = gameManager.GetGameTime();
		gameManager.SetLevel(2);
		StartMusic();
	}
	
	// Update is called once per frame
	void Update () {
		
		FadeIn();
		CheckGameOver();
		
		if(isFinished) 
			return;
		
		// In wave 10 only the warship is passed the tracked list, so this becomes true once that
		// single entry is destroyed or inactive (0 of 1).
		if(IsFinalWave() && GetPercentageOfEnemiesAlive() < 0.1f) {
			GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>().SetLevelFinished(true);
			DisableAllEnemies();
			isFinished = true;
			gameTime.SetPaused(true);
		}
		else {
			int newWave = DetermineWave();
				
			if(newWave == currentWave) {
			
				return;
			}
			
			currentWave = newWave;
			
			switch(currentWave) {
				case 0:
					setWave0();
					break;
				case 1:
					setWave1();
					break;
				case 2:
					setWave2();
					break;
				case 3:
					setWave3();
					break;
				case 4:
					setWave4();
					break;
				case 5:
					setWave5();
					break;
				case 6:
					setWave6();
					break;
				case 7:
					setWave7();
					break;
				case 8:
					setWave8();
					break;
				case 9:
					setWave9();
					break;
				case 10:
					setWave10();
					break;
			}
		}
	}
	
	private void setWave0() {
		
		ResetSpawners();
		ResetEnemyArray();
		shooterSpawner.SpawnEnemies(10);
		mineSpawner.SpawnEnemies(10);
		spinnerSpawner.SpawnEnemies(25);
		nextWaveTime = gameTime.GetTime() + 20f;
	}
	
	private void setWave1() {
		
		ResetSpawners();
		ResetEnemyArray();
		mineSpawner.SetDifficulty(5);
		mineSpawner.SpawnEnemies(20);
		gunshipSpawner.SpawnEnemies(1, GetTrackedEnemyList());
		nextWaveTime = gameTime.GetTime() + 20f;
		ShowWaveNumber();
	}
	
	/// <summary>
	/// Nothing is spawned directly and nothing is tracked, so this wave ends only through its 20
	/// second limit.
	/// </summary>
	private void setWave2() {
		
		ResetSpawners();
		ResetEnemyArray();
		chaserSpawner.SetDifficulty(7);
		chaserSpawner.SetSpawnFrequency(0.5f);
		nextWaveTime = gameTime.GetTime() + 20f;
		ShowWaveNumber();
	}
	
	/// <summary>
	/// Eleven enemies are passed the tracked list; if all are tracked, 1 left (0.09) advances early
	/// and 2 left (0.18) does not.
	/// </summary>
	private void setWave3() {
		ResetSpawners();
		ResetEnemyArray();
		
		chaserSpawner.SetSpawnFrequency(1f);
		bigShooterSpawner.SetDifficulty(7);
		bigShooterSpawner.SpawnEnemies(5, GetTrackedEnemyList());
		bigMineSpawner.SetDifficulty(7);
		bigMineSpawner.SpawnEnemies(5, GetTrackedEnemyList());
		orbiterSpawner.SpawnEnemies(1, GetTrackedEnemyList());
		nextWaveTime = gameTime.GetTime() + 20f;
		ShowWaveNumber();
		
	}
	
	private void setWave4() {
		ResetSpawners();
		ResetEnemyArray();
		
		// These big shooters are spawned without the list, so only the two gunships decide an
		// early end.
		bigShooterSpawner.SpawnEnemies(3);
		gunshipSpawner.SpawnEnemies(2, GetTrackedEnemyList());
		nextWaveTime = gameTime.GetTime() + 20f;
		ShowWaveNumber();

	}
	
	private void setWave5() {
		ResetSpawners();
		ResetEnemyArray();
		
		mineSpawner.SetDifficulty(7);
		// If all 50 mines are tracked, the wave advances early at 4 left (0.08) but not at 5
		// (0.1).
		mineSpawner.SpawnEnemies(50, GetTrackedEnemyList());
		shooterSpawner.SetDifficulty(2);
		shooterSpawner.SetSpawnFrequency(0.5f);
		orbiterSpawner.SpawnEnemies(2);
		nextWaveTime = gameTime.GetTime() + 20f;
		ShowWaveNumber();

	}
	
	private void setWave6() {
		ResetSpawners();
		ResetEnemyArray();
		
		mineSpawner.SetDifficulty(3);
		mineSpawner.SpawnEnemies(50);
		shooterSpawner.SetDifficulty(3);
		shooterSpawner.SpawnEnemies(15);
		shooterSpawner.SetSpawnFrequency(0.5f);
		saucerSpawner.SetSpawnFrequency(2f);
		nextWaveTime = gameTime.GetTime() + 20f;
		ShowWaveNumber();

	}
	
	private void setWave7() {
		ResetSpawners();
		ResetEnemyArray();
		
		mineSpawner.SetDifficulty(3);
		mineSpawner.SpawnEnemies(50);
		shooterSpawner.SetDifficulty(3);
		shooterSpawner.SpawnEnemies(12);
		shooterSpawner.SetSpawnFrequency(0.5f);
		chaserSpawner.SetSpawnFrequency(2f);
		nextWaveTime = gameTime.GetTime() + 20f;
		ShowWaveNumber();

	}
	
	private void setWave8() {
		ResetSpawners();
		ResetEnemyArray();
		spinnerSpawner.SpawnEnemies(50);
		mineSpawner.SetDifficulty(3);
		mineSpawner.SpawnEnemies(50);
		shooterSpawner.SetDifficulty(3);
		shooterSpawner.SpawnEnemies(12);
		shooterSpawner.SetSpawnFrequency(1f);
		saucerSpawner.SetSpawnFrequency(2f);
		chaserSpawner.SetSpawnFrequency(2f);
		nextWaveTime = gameTime.GetTime() + 20f;
		ShowWaveNumber();

	}
	
	/// <summary>
	/// With two gunships and two orbiters tracked, one survivor gives 0.25, so all four must be
	/// gone for an early advance.
	/// </summary>
	private void setWave9() {
		ResetSpawners();
		ResetEnemyArray();
		gunshipSpawner.SpawnEnemies(2, GetTrackedEnemyList());
		orbiterSpawner.SpawnEnemies(2, GetTrackedEnemyList());
		nextWaveTime = gameTime.GetTime() + 20f;
		ShowWaveNumber();
	}
	
	private void setWave10() {
		ResetSpawners();
		ResetEnemyArray();
		chaserSpawner.SetDifficulty(5);
		chaserSpawner.SetSpawnFrequency(1.5f);
		warshipSpawner.SetDifficulty(5);
		warshipSpawner.SpawnEnemies(1, GetTrackedEnemyList());
		ShowWaveNumber();
		
		SetFinalWave();
		
	}
	
	
	
}
