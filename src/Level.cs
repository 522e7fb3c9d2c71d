/*
 * Holds the wave machinery shared by the level scripts, driving a fixed set of inspector-assigned
 * enemy spawners. A subclass sets gameManager and gameTime, then each frame calls FadeIn and
 * CheckGameOver and asks DetermineWave for the wave number. When the number changes, the subclass
 * runs ResetSpawners and ResetEnemyArray before configuring the new wave. The tracked enemy list,
 * handed to spawners through GetTrackedEnemyList, lets a wave end early, while nextWaveTime caps
 * its length.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class Level : MonoBehaviour {

	//music track for the levels to play during the game.
	public AudioClip[] levelMusicTracks;
	
	public FadePlaneBehavior fadePlane;
	
	/// <summary>
	/// Starts at -1 so the first change lands on wave 0; with nextWaveTime still 0, DetermineWave
	/// returns 0 once game time is at least 0.
	/// </summary>
	public int currentWave = -1;
	protected int rushLimit = 10;
	/// <summary>
	/// Enemies whose deaths can end a wave early; an entry counts as alive only while it is
	/// non-null and active.
	/// </summary>
	private List<GameObject> trackedEnemyList = new List<GameObject>();
	
	public Enemy_Spawner mineSpawner;
	public Enemy_Spawner bigMineSpawner;
	public Enemy_Spawner spinnerSpawner;
	public Enemy_Spawner shooterSpawner;
	public Enemy_Spawner bigShooterSpawner;
	public Enemy_Spawner gunshipSpawner;
	public Enemy_Spawner warshipSpawner;
	public Enemy_Spawner saucerSpawner;
	public Enemy_Spawner bombSpawner;
	public Enemy_Spawner chaserSpawner;
	public Enemy_Spawner orbiterSpawner;
	
	public WaveNotification thisWaveNotification;
	public ContinuityManager thisContinuityManager;
	
	protected bool isRush = false;
	protected bool isRushImplemented = false;
	
	protected Game_Manager gameManager;
	protected GameTime gameTime;
	private bool isGameOver = false;
	
	protected float nextWaveTime;
	
	private bool isFinalWave = false;
	private bool isFadeIn = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	//check if the game is finished 'cause player is dead
	protected void CheckGameOver () {
	
		// isGameOver freezes DetermineWave at the current wave, and spawners are zeroed again on
		// each call while the manager reports game over.
		if(gameManager.IsGameOver()) {
		
			ResetSpawners();
			isGameOver = true;
		
		}
		
	}
	
	/// <summary>
	/// DetermineWave holds the wave while game time is below this value; it grows by 2 seconds each
	/// time a tracked wave advances.
	/// </summary>
	private float trackWaveOverTime = 0f;
	
	/// <summary>
	/// Returns currentWave or currentWave + 1 and leaves assigning it to the caller. With tracked
	/// enemies, the wave advances when under 10% are alive or nextWaveTime has passed: of 30
	/// tracked, 2 alive (0.067) advances and 3 alive (exactly 0.1) waits. Without tracked enemies
	/// only the time limit counts.
	/// </summary>
	protected int DetermineWave() {
		
		if(isGameOver) 
			return currentWave;
		
		
		if(trackWaveOverTime > gameTime.GetTime()) 
			return currentWave;
		
		//check how many of the tracked enemies are still alive
		if(trackedEnemyList.Count > 0) {
			// The Count check above keeps this call from dividing 0 by 0.
			if(this.GetPercentageOfEnemiesAlive() < 0.1f || gameTime.GetTime() >= nextWaveTime) {
				
				trackWaveOverTime += 2f;
				return currentWave + 1;
			}
			else
				return currentWave;	
		}
		
		if(gameTime.GetTime() >= nextWaveTime) 
			return currentWave + 1;
	
		return currentWave;
	}
	
	/// <summary>
	/// Zeroes every spawner's frequency and difficulty, so a wave setup must call this before its
	/// own settings or they would be wiped.
	/// </summary>
	protected void ResetSpawners() {
		
		mineSpawner.SetSpawnFrequency(0);
		mineSpawner.SetDifficulty(0);
		bigMineSpawner.SetSpawnFrequency(0);
		bigMineSpawner.SetDifficulty(0);
		spinnerSpawner.SetSpawnFrequency(0);
		spinnerSpawner.SetDifficulty(0);
		bigShooterSpawner.SetSpawnFrequency(0);
		bigShooterSpawner.SetDifficulty(0);
		shooterSpawner.SetSpawnFrequency(0);
		shooterSpawner.SetDifficulty(0);
		gunshipSpawner.SetSpawnFrequency(0);
		gunshipSpawner.SetDifficulty(0);
		warshipSpawner.SetSpawnFrequency(0);
		warshipSpawner.SetDifficulty(0);
		saucerSpawner.SetSpawnFrequency(0);
		saucerSpawner.SetDifficulty(0);
		bombSpawner.SetSpawnFrequency(0);
		bombSpawner.SetDifficulty(0);
		chaserSpawner.SetSpawnFrequency(0);
		chaserSpawner.SetDifficulty(0);
		orbiterSpawner.SetSpawnFrequency(0);
		orbiterSpawner.SetDifficulty(0);
	}
	
	
	
	private bool IsTrackedEnemiesStillAlive() {
		
		foreach(GameObject go in trackedEnemyList) {
			if(go != null && go.activeSelf) 
				return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// An empty list gives 0/0, which is NaN for floats, and any &lt; comparison with NaN is false.
	/// </summary>
	protected float GetPercentageOfEnemiesAlive() {
		
		float numAlive = 0f; 
		float total = trackedEnemyList.Count;
		
		foreach(GameObject go in trackedEnemyList) {
			if(go != null && go.activeSelf) 
				numAlive++;
		}
		
		return numAlive/total;
	}
	
	protected void ResetEnemyArray() {
		trackedEnemyList.Clear();
	}
	
	protected void ShowWaveNumber() {
		if(thisWaveNotification != null) {
			thisWaveNotification.gameObject.SetActive(true);
			thisWaveNotification.DisplayWave(currentWave);
		}
	}
	
	protected bool IsFinalWave() {
		return isFinalWave;
	}
	
	protected void SetFinalWave() {
		isFinalWave = true;
	}
	
	protected bool IsAnyEnemyCloseToPlayer() {
		if(mineSpawner.IsEnemyVisible()) 
			return true;
		
		if(bigMineSpawner.IsEnemyVisible()) 
			return true;
		
		if(spinnerSpawner.IsEnemyVisible()) 
			return true;
		
		if(shooterSpawner.IsEnemyVisible()) 
			return true;
		
		if(bigShooterSpawner.IsEnemyVisible()) 
			return true;
		
		if(gunshipSpawner.IsEnemyVisible()) 
			return true;
		
		if(warshipSpawner.IsEnemyVisible()) 
			return true;
		
		if(saucerSpawner.IsEnemyVisible()) 
			return true;
		
		if(chaserSpawner.IsEnemyVisible()) 
			return true;
	
		if(orbiterSpawner.IsEnemyVisible()) 
			return true;
		
		return false;
		
	}

	protected void DisableAllEnemies() {
		mineSpawner.DestroyAllEnemies();
		bigMineSpawner.DestroyAllEnemies();
		spinnerSpawner.DestroyAllEnemies();		
		shooterSpawner.DestroyAllEnemies();
		bigShooterSpawner.DestroyAllEnemies();	
		gunshipSpawner.DestroyAllEnemies();	
		warshipSpawner.DestroyAllEnemies();	
		saucerSpawner.DestroyAllEnemies();	
		chaserSpawner.DestroyAllEnemies();			
		orbiterSpawner.DestroyAllEnemies();
	}
	
	/// <summary>
	/// Reuses the object tagged MusicPlayer if one exists; otherwise builds one with a Music_Player
	/// and an AudioSource and tags it so this lookup finds it next time.
	/// </summary>
	protected void StartMusic() {
		if(GameObject.FindGameObjectsWithTag("MusicPlayer").Length != 0) {
			Music_Player thisPlayer = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<Music_Player>();
			thisPlayer.SetNewTracks(levelMusicTracks);
		}
		else {
			GameObject newMusicPlayer = new GameObject();
			newMusicPlayer.AddComponent<Music_Player>();
			newMusicPlayer.AddComponent<AudioSource>();
			newMusicPlayer.tag = "MusicPlayer";
			newMusicPlayer.name = "MusicPlayer";
			newMusicPlayer.GetComponent<Music_Player>().StartTrack(levelMusicTracks);
		}	
	}
	
	/// <summary>
	/// Returns the live list, not a copy; Level never adds to it, so tracking depends on callers
	/// passing it to spawners.
	/// </summary>
	protected List<GameObject> GetTrackedEnemyList() {
		return trackedEnemyList;
	}

	/// <summary>
	/// Runs its body once, since the flag is set in both branches; the 2.5 second fade starts only
	/// when the plane exists and is active.
	/// </summary>
	protected void FadeIn() {
		if(!isFadeIn) {
			if(fadePlane == null || !fadePlane.gameObject.activeSelf) {
				isFadeIn = true;
			}
			else {
				fadePlane.FadeIn(2.5f);
				isFadeIn = true;
			}
		}
	}
	
	protected void CheckRush() {
		if(isRush && !isRushImplemented) {
			ExecuteRush();
			isRushImplemented = true;
		}
	}
	
	/// <summary>
	/// Spends a budget of 15 across spawners in fixed order, each passed what earlier ones left: if
	/// mines return 6, big mines are passed 9.
	/// </summary>
	private void ExecuteRush() {
		int maxEnemies = 15;
		int totalEnemies = 0;
	
		totalEnemies += mineSpawner.RushEnemies(maxEnemies - totalEnemies);
		totalEnemies += bigMineSpawner.RushEnemies(maxEnemies - totalEnemies);
		totalEnemies += spinnerSpawner.RushEnemies(maxEnemies - totalEnemies);		
		totalEnemies += shooterSpawner.RushEnemies(maxEnemies - totalEnemies);
		totalEnemies += bigShooterSpawner.RushEnemies(maxEnemies - totalEnemies);	
		totalEnemies += gunshipSpawner.RushEnemies(maxEnemies - totalEnemies);	
		totalEnemies += warshipSpawner.RushEnemies(maxEnemies - totalEnemies);	
		totalEnemies += saucerSpawner.RushEnemies(maxEnemies - totalEnemies);	
		totalEnemies += chaserSpawner.RushEnemies(maxEnemies - totalEnemies);			
		totalEnemies += orbiterSpawner.RushEnemies(maxEnemies - totalEnemies);
		
	}
	
	public bool IsRush() {
		return isRush;
	}
	
	public void SetRush(bool thisBool) {
		isRush = thisBool;
	}

}
