/*
 * Runs survival as waves. Every frame it fades in and checks for game over and rushes. When
 * DetermineWave returns a number different from the current wave, it resets the spawners and the
 * enemy list and sets up that wave.
 */
using UnityEngine;

public class Survival : Level {

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<Game_Manager>();
		gameTime = gameManager.GetGameTime();
		gameManager.SetLevel(3);
		StartMusic();
	}
	
	void Update () {
		FadeIn();
		CheckGameOver();
		CheckRush();
		int waveCheck = DetermineWave();
		if(waveCheck == currentWave){ return;}
		currentWave = waveCheck;
		setWave(currentWave);
	}
	
	private void setWave(int wave){//Every wave: 20 + 5 per wave mines, a shooter per wave, chasers, difficulty up to 10
		ResetSpawners();
		ResetEnemyArray();
		// Wave 12, for example, gets 80 mines and 12 shooters at the capped difficulty of 10.
		setDifficulty(Mathf.Min(wave, 10));
		mineSpawner.SpawnEnemies(20 + 5 * wave, GetTrackedEnemyList());
		shooterSpawner.SpawnEnemies(wave, GetTrackedEnemyList());
		chaserSpawner.SetSpawnFrequency(3);
		// The next wave is marked 20 seconds past the game clock's current time.
		nextWaveTime = gameTime.GetTime() + 20;
		ShowWaveNumber();
	}
	
	private void setDifficulty(int difficulty){
		mineSpawner.SetDifficulty(difficulty);
		bigMineSpawner.SetDifficulty(difficulty);
		spinnerSpawner.SetDifficulty(difficulty);
		shooterSpawner.SetDifficulty(difficulty);
		bigShooterSpawner.SetDifficulty(difficulty);
		gunshipSpawner.SetDifficulty(difficulty);
		warshipSpawner.SetDifficulty(difficulty);
		saucerSpawner.SetDifficulty(difficulty);
		bombSpawner.SetDifficulty(difficulty);
		chaserSpawner.SetDifficulty(difficulty);
		orbiterSpawner.SetDifficulty(difficulty);
	}
}
