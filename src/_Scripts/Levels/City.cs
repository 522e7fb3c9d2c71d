/*
 * Runs the City level as eleven scripted enemy waves on top of the shared Level base. Start
 * registers level index 0 with the game manager and starts the music. Each Update fades in, checks
 * for game over, and asks DetermineWave which wave should be active. A setWave method runs only
 * when that result differs from currentWave, so each wave is set up once. After the final wave,
 * the level ends when few enemies remain and none are near the player.
 */
using UnityEngine;

public class City : Level {
	
	private bool isFinished;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<Game_Manager>();
		gameTime = gameManager.GetGameTime();
		gameManager.SetLevel(0);
		StartMusic();
	}
	
	void Update () {
		FadeIn();
		CheckGameOver();
		// Once the level is finished, only the fade-in and game-over checks keep running.
		if(isFinished){return;}
		CheckRush();
		// The level finishes when the final-wave flag is set, the reported share of living enemies
		// is under 0.1 (for example 3 of 40 gives 0.075) and no enemy is close. Enemies are then
		// disabled and game time is paused.
		if(IsFinalWave() && GetPercentageOfEnemiesAlive() < .1f && !IsAnyEnemyCloseToPlayer()){
			GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>().SetLevelFinished(true);
			DisableAllEnemies();
			isFinished = true;
			gameTime.SetPaused(true);
			return;
		}
		int waveCheck = DetermineWave();
		if(waveCheck == currentWave){ return;}
		currentWave = waveCheck;
		// Values outside 0 to 10 match no case and leave the spawners as they are.
		switch(currentWave){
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
	
	private void setWave0(){ //Wave 0: 25 mines
		// Each wave first resets the spawners and the enemy array before applying its own counts
		// and frequencies. Wave 0 sets nextWaveTime 20 seconds ahead and, unlike the later waves,
		// shows no wave number.
		ResetSpawners();
		ResetEnemyArray();
		mineSpawner.SpawnEnemies(25, GetTrackedEnemyList());
		nextWaveTime = gameTime.GetTime() + 20;
	}
	
	private void setWave1(){//Wave 1: 3 bombs 100 mines
		ResetSpawners();
		ResetEnemyArray();
		mineSpawner.SpawnEnemies(100, GetTrackedEnemyList());
		bombSpawner.SpawnEnemiesInBounds(3);
		nextWaveTime = gameTime.GetTime() + 20;
		ShowWaveNumber();
	}
	
	private void setWave2(){//Wave 2: 2 big mines, 25 mines, chasers
		ResetSpawners();
		ResetEnemyArray();
		bigMineSpawner.SpawnEnemies(2, GetTrackedEnemyList());
		mineSpawner.SpawnEnemies(25, GetTrackedEnemyList());
		chaserSpawner.SetSpawnFrequency(3);
		nextWaveTime = gameTime.GetTime() + 20;
		ShowWaveNumber();
	}
	
	private void setWave3(){//Wave 3: 15 shooters, mines, chasers
		ResetSpawners();
		ResetEnemyArray();
		shooterSpawner.SpawnEnemies(15, GetTrackedEnemyList());
		mineSpawner.SetSpawnFrequency(.5f);
		chaserSpawner.SetSpawnFrequency(5);
		nextWaveTime = gameTime.GetTime() + 20;
		ShowWaveNumber();
	}
	
	private void setWave4(){//Wave 4: 100 mines with difficulty of 5, chasers
		ResetSpawners();
		ResetEnemyArray();
		mineSpawner.SetDifficulty(5);
		mineSpawner.SpawnEnemies(100, GetTrackedEnemyList());
		chaserSpawner.SetSpawnFrequency(3);
		nextWaveTime = gameTime.GetTime() + 20;
		ShowWaveNumber();
	}
	
	private void setWave5(){// Wave 5: 35 mines at difficulty 7, 2 saucers
		ResetSpawners();
		ResetEnemyArray();
		mineSpawner.SetDifficulty(7);
		mineSpawner.SpawnEnemies(35, GetTrackedEnemyList());
		// This call passes no tracked enemy list, unlike most of the spawns here.
		saucerSpawner.SpawnEnemies(2);
		// This wave lasts 15 seconds instead of 20.
		nextWaveTime = gameTime.GetTime() + 15;
		ShowWaveNumber();
	}
	
	private void setWave6(){//Wave 6: mines, 5 big mines at difficulty 7, chasers
		ResetSpawners();
		ResetEnemyArray();
		mineSpawner.SetDifficulty(7);
		mineSpawner.SetSpawnFrequency(.5f);
		bigMineSpawner.SetDifficulty(7);
		bigMineSpawner.SpawnEnemies(5, GetTrackedEnemyList());
		chaserSpawner.SetSpawnFrequency(3);
		nextWaveTime = gameTime.GetTime() + 20;
		ShowWaveNumber();
	}
	
	private void setWave7(){//Wave 7: 35 shooters, lots of mines for coverage
		ResetSpawners();
		ResetEnemyArray();
		mineSpawner.SetDifficulty(8);
		mineSpawner.SetSpawnFrequency (.25f);
		shooterSpawner.SpawnEnemies(35, GetTrackedEnemyList());
		nextWaveTime = gameTime.GetTime() + 20;
		ShowWaveNumber();
	}
	
	private void setWave8(){//Wave 8: 4 big mines, 5 lv difficulty, chasers every second
		ResetSpawners();
		ResetEnemyArray();
		bigMineSpawner.SetDifficulty(5);
		bigMineSpawner.SpawnEnemies(4);
		chaserSpawner.SetDifficulty(1);
		chaserSpawner.SetSpawnFrequency(1);
		nextWaveTime = gameTime.GetTime() + 20;
		ShowWaveNumber();
	}
	
	private void setWave9(){//Wave 9: 75 mines, big mines, shooters, lots of chasers
		ResetSpawners();
		ResetEnemyArray();
		mineSpawner.SetDifficulty(7);
		mineSpawner.SetSpawnFrequency(.5f);
		mineSpawner.SpawnEnemies(75);
		bigMineSpawner.SetDifficulty(4);
		bigMineSpawner.SetSpawnFrequency(10);
		shooterSpawner.SetSpawnFrequency(.5f);
		chaserSpawner.SetSpawnFrequency(3);
		nextWaveTime = gameTime.GetTime() + 20;
		ShowWaveNumber();
	}
	
	private void setWave10(){//Finale: 5 saucers, 5 big mines at max difficulty, 30 mines
		// The finale sets no nextWaveTime; SetFinalWave marks the final wave, which satisfies the
		// first condition of the finish check in Update.
		ResetSpawners();
		ResetEnemyArray();
		saucerSpawner.SpawnEnemies(5, GetTrackedEnemyList());
		bigMineSpawner.SetDifficulty(10);
		bigMineSpawner.SpawnEnemies(5, GetTrackedEnemyList());
		mineSpawner.SetDifficulty(7);
		mineSpawner.SpawnEnemies(30, GetTrackedEnemyList());
		ShowWaveNumber();
		SetFinalWave();
	}
	

}
