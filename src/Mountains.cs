/*
 * Runs level 1 as a scripted sequence of waves 0 to 10 on top of Level's shared wave logic. Start
 * finds the tagged game manager, registers the level and starts music. Each frame, Update fades in
 * and checks for game over. It then either finishes the level or asks DetermineWave for a wave
 * number and runs the matching setWave method, which resets spawners and the tracked list before
 * configuring enemies and a time limit.
 */
using UnityEngine;

public class Mountains : Level {

	

	
	//flag to see if the player finished the level
	bool isFinished = false;
	
	// Use this for initialization
	void Start () {
		// FindGameObjectWithTag returns null when no object has the tag, so a scene without a
		// GameManager-tagged object fails here.
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>();
		gameTime = gameManager.GetGameTime();
		gameManager.SetLevel(1);
		
		StartMusic();
	}
	
	// Update is called once per frame
	void Update () {
	
	
		FadeIn();
		CheckGameOver();
		
		// After finishing, FadeIn and CheckGameOver still run each frame but no wave logic does.
		if(isFinished) 
			return;
		
		// Ends the level once the final wave is set and fewer than 10% of tracked enemies remain;
		// wave 10 passes the list for a gunship and an orbiter, so 1 of 2 alive (0.5) waits and 0
		// of 2 finishes.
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
			
			// Numbers outside 0 to 10 match no case and configure nothing.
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
	
	
	
	/// <summary>
	/// Wave 0 tracks nothing and shows no wave number, so it ends only after its 15 second limit.
	/// </summary>
	private void setWave0() {
		
		ResetSpawners();
		ResetEnemyArray();
		
		shooterSpawner.SpawnEnemies(25);
		
		nextWaveTime = gameTime.GetTime() + 15f;
	}
	
	private void setWave1() {
		
		ResetSpawners();
		ResetEnemyArray();
		bigMineSpawner.SpawnEnemies(2); 
		mineSpawner.SetDifficulty(1);
		mineSpawner.SpawnEnemies(10);
		mineSpawner.SetSpawnFrequency(0.5f);
		shooterSpawner.SpawnEnemies(10);
		shooterSpawner.SetSpawnFrequency(0.5f);
		
		nextWaveTime = gameTime.GetTime() + 20f;
		ShowWaveNumber();
	}
	
	private void setWave2() {
		
		ResetSpawners();
		ResetEnemyArray();
		
		bigMineSpawner.SpawnEnemies(2);
		mineSpawner.SetDifficulty(1);
		mineSpawner.SpawnEnemies(20);
		mineSpawner.SetSpawnFrequency(0.5f);
		shooterSpawner.SpawnEnemies(15);
		
		nextWaveTime = gameTime.GetTime() + 15f;
		ShowWaveNumber();
	}
	
	private void setWave3() {
		ResetSpawners();
		ResetEnemyArray();
		
		mineSpawner.SetDifficulty(7);
		mineSpawner.SetSpawnFrequency(0.5f);
		
		saucerSpawner.SetDifficulty(2);
		saucerSpawner.SpawnEnemies(5);
		spinnerSpawner.SpawnEnemies(50);
		nextWaveTime = gameTime.GetTime() + 20f;
		ShowWaveNumber();

	}
	
	/// <summary>
	/// Only the gunship is passed the tracked list, so the wave advances when it is gone (0 of 1)
	/// or after 25 seconds.
	/// </summary>
	private void setWave4() {
		ResetSpawners();
		ResetEnemyArray();
		
		gunshipSpawner.SetDifficulty(5);
		gunshipSpawner.SpawnEnemies(1, GetTrackedEnemyList());
		nextWaveTime = gameTime.GetTime() + 25f;
		ShowWaveNumber();

	}
	
	/// <summary>
	/// Both spawns are passed the tracked list; if all 30 are tracked, the wave advances early with
	/// 2 left (0.067) but not with 3 (0.1).
	/// </summary>
	private void setWave5() {
		ResetSpawners();
		ResetEnemyArray();
		
		bigShooterSpawner.SetDifficulty(5);
		bigShooterSpawner.SpawnEnemies(5, GetTrackedEnemyList());
		shooterSpawner.SpawnEnemies(25, GetTrackedEnemyList());
		spinnerSpawner.SetSpawnFrequency(0.5f);
		nextWaveTime = gameTime.GetTime() + 20f;
		ShowWaveNumber();

	}
	
	private void setWave6() {
		ResetSpawners();
		ResetEnemyArray();
		
		mineSpawner.SetDifficulty(7);
		mineSpawner.SetSpawnFrequency(0.75f);
		shooterSpawner.SetDifficulty(7);
		shooterSpawner.SpawnEnemies(15);
		bigShooterSpawner.SetDifficulty(6);
		bigShooterSpawner.SetDifficulty(3);
		bigShooterSpawner.SetSpawnFrequency(10f);
		spinnerSpawner.SetSpawnFrequency(0.75f);
		nextWaveTime = gameTime.GetTime() + 20f;
		ShowWaveNumber();

	}
	
	private void setWave7() {
		ResetSpawners();
		ResetEnemyArray();
		
		orbiterSpawner.SpawnEnemies(1);
		bigShooterSpawner.SetDifficulty(7);
		bigShooterSpawner.SpawnEnemies(3, GetTrackedEnemyList());
		chaserSpawner.SetSpawnFrequency(1f);
		nextWaveTime = gameTime.GetTime() + 20f;
		ShowWaveNumber();

	}
	
	private void setWave8() {
		ResetSpawners();
		ResetEnemyArray();
		
		mineSpawner.SetDifficulty(5);
		mineSpawner.SetSpawnFrequency(0.25f);
		mineSpawner.SpawnEnemies(25);
		saucerSpawner.SpawnEnemies(5);
		spinnerSpawner.SetSpawnFrequency(0.25f);
		chaserSpawner.SetSpawnFrequency(2f);
		nextWaveTime = gameTime.GetTime() + 20f;
		ShowWaveNumber();

	}
	
	private void setWave9() {
		ResetSpawners();
		ResetEnemyArray();
		
		mineSpawner.SetDifficulty(5);
		mineSpawner.SetSpawnFrequency(0.5f);
		mineSpawner.SpawnEnemies(75);
		bigMineSpawner.SetDifficulty(8);
		bigMineSpawner.SetSpawnFrequency(10f);
		nextWaveTime = gameTime.GetTime() + 20f;
		ShowWaveNumber();

	}
	
	/// <summary>
	/// Sets no nextWaveTime, so the limit left by wave 9 stays in force.
	/// </summary>
	private void setWave10() {
		ResetSpawners();
		ResetEnemyArray();
		gunshipSpawner.SetDifficulty(5);
		gunshipSpawner.SpawnEnemies(1, GetTrackedEnemyList());
		orbiterSpawner.SetDifficulty(3);
		orbiterSpawner.SpawnEnemies(1, GetTrackedEnemyList());
		ShowWaveNumber();
		
		SetFinalWave();
		
	}
	
	
	
}
