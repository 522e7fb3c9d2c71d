/*
 * Holds session state that other scripts share: the player ship, score, run statistics, the
 * current level index, power-up timing, UI notification objects and the level bounds. Start finds
 * the ship by tag, turns on its movement and firing, fetches the ScoreManager on the same object,
 * and applies the saved effects volume to the global audio listener. Most members are plain
 * getters and setters. The four statistic counters stop changing once SetGameOver(true) has been
 * called.
 */
using UnityEngine;

public class Game_Manager : MonoBehaviour {

	public GameObject playerShip;
	public Upgrade_Notification_Behavior upgradeNotification;
	public Upgrade_Notification_Behavior[] shotUpgradeNotifications;
	public PowerupNotificationBehavior powerUpNotification;
	public GameTime gameTime;
	public Level_Bounds levelBounds;
	private string playerInitials;
	private ScoreManager scoreManager;
	private float pointBonusDistance = 7.5f;
	/// <summary>
	/// Indexed by currentLevel, so SetLevel must keep values from 0 to 3; the City level sets 0,
	/// which maps to "City".
	/// </summary>
	private string[] levelSequence = new string[]{"City", "Mountains", "Ocean", "Survival"};
	private bool isGameOver;
	private bool isLevelFinished;
	public long score;
	private float upgradeProgress;
	private float fxVolume;
	private int shipsDestroyed;
	private int closeRangeKills;
	private int shotsFired;
	private int shotsMissed;
	private float nextPowerUpTime;
	private int currentLevel;
	
	void Start () {
		playerShip = GameObject.FindGameObjectWithTag("PlayerShip");
		playerShip.GetComponent<Player_Movement>().EnableMovement(true);
		playerShip.GetComponent<Player_Firing>().EnableFiring(true);
		scoreManager = gameObject.GetComponent<ScoreManager>();
		fxVolume = PlayerPrefs.GetFloat("FxVolume");
		SetVolumes();
	}
	
	void Update(){
	}
	
	public void NotifyUpgrade(){
		upgradeNotification.gameObject.SetActive(true);
		upgradeNotification.RunNotifyUpgrade();
	}
	
	/// <summary>
	/// index must lie within shotUpgradeNotifications; the entry is activated before its
	/// notification runs.
	/// </summary>
	public void NotifyShotUpgrade(int index){
		shotUpgradeNotifications[index].gameObject.SetActive(true);
		shotUpgradeNotifications[index].RunShotNotifyUpgrade();
	}
	
	public GameObject getPlayerShip(){
		return playerShip;
	}
	
	public long getScore(){
		return score;
	}
	
	public void increaseScore(int amount){
		score += amount;
	}
	
	public void SetGameOver(bool trueFalse){
		isGameOver = trueFalse;
	}
	
	public bool IsGameOver(){
		return isGameOver;
	}
	
	public void SetLevelFinished(bool thisBool){
		isLevelFinished = thisBool;
	}
	
	public bool IsLevelFinished(){
		return isLevelFinished;
	}
	
	/// <summary>
	/// Looked up on this game object at every call rather than cached.
	/// </summary>
	public Player_Attributes GetPlayerAttributes(){
		return GetComponent<Player_Attributes>();
	}
	
	public Upgrade_Manager GetUpgradeManager(){
		return GetComponent<Upgrade_Manager>();
	}
	
	public void SetUpgradeProgress(float percentageOfGoal){
		upgradeProgress = percentageOfGoal;
	}
	
	public float GetPointBonusDistance(){
		return pointBonusDistance;
	}
	
	public float GetUpgradeProgress(){
		return upgradeProgress;
	}
	
	/// <summary>
	/// The score manager's highest score is truncated to int.
	/// </summary>
	public int GetHiScore(){
		return (int)scoreManager.GetHighestScore();
	}
	
	public GameTime GetGameTime(){
		return gameTime;
	}
	
	/// <summary>
	/// Shots reported after game over are not counted.
	/// </summary>
	public void AddFired(int thisShotsFired){
		if(!isGameOver){shotsFired += thisShotsFired;}
	}
	
	public int GetShotsFired(){
		return shotsFired;
	}
	
	public void AddKilled(){
		if(!isGameOver){shipsDestroyed ++;}
	}
	
	public int GetTotalKills(){
		return shipsDestroyed;
	}
	
	public void AddShotMissed(){
		if(!isGameOver){shotsMissed ++;}
	}
	
	public int GetShotsMissed(){
		return shotsMissed;
	}
	
	public void AddCloseRangeKill(){
		if(!isGameOver){closeRangeKills ++;}
	}
	
	public int GetCloseRangeKills(){
		return closeRangeKills;
	}
	
	public string GetCurrentLevel(){
		return levelSequence[currentLevel];
	}
	
	public int GetCurrentLevelNumber(){
		return currentLevel;
	}
	
	public void SetLevel(int thisLevel){
		currentLevel = thisLevel;
	}
	
	public PowerupNotificationBehavior GetPowerUpNotification(){
		return powerUpNotification;
	}
	
	/// <summary>
	/// The next power-up becomes possible 45 seconds of game time later; for example, if one is
	/// issued at time 100, IsPowerUpPossible turns true only once the time passes 145.
	/// </summary>
	public void PowerUpIssued(){
		nextPowerUpTime = gameTime.GetTime() + 45;
	}
	
	/// <summary>
	/// nextPowerUpTime starts at 0, so before any power-up is issued this is true as soon as game
	/// time is above zero.
	/// </summary>
	public bool IsPowerUpPossible(){
		if(gameTime.GetTime() > nextPowerUpTime){
			return true;
		}
		return false;
	}
	
	public Level_Bounds GetLevelBounds(){
		return levelBounds;
	}
	
	public string GetPlayerInitials(){
		return playerInitials;
	}
	
	public void SetPlayerInitials(string thisString){
		playerInitials = thisString;
	}
	
	/// <summary>
	/// AudioListener.volume scales all audio output, so the saved FxVolume value sets the overall
	/// game volume.
	/// </summary>
	private void SetVolumes(){
		AudioListener.volume = fxVolume;
	}
	
}
