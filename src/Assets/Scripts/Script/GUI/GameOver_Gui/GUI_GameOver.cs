/*
 * Fills the game-over screen: the first Update copies score, shots, kills, close-range kills and
 * hit rate from Game_Manager into labels once. On the Survival level it also shows the rank and
 * percentile rows every frame. If sharing is on, it starts one web request for the score's online
 * rank, and the coroutine stores the reply and raises a flag. The next Update turns that flag into
 * label text once. With sharing off, both online labels read DISABLED.
 */
using UnityEngine;
using System.Collections;

public class GUI_GameOver : MonoBehaviour {
	/// <summary>
	/// Holds the rank text from the server reply and keeps its placeholder until a reply parses.
	/// </summary>
	private string rankingString = "...CHECKING";
	private bool isSurvivalLevel = false;
	/// <summary>
	/// Set when the request starts and never cleared, so only one request is made per instance.
	/// </summary>
	private bool isCheckingOnline = false;
	private bool isOnlineDataCollected = false;
	private string totalScoresString;
	private bool isLocalInfoSet = false;
	
	public UILabel scoreLabel;
	public UILabel rankLabel;
	public UILabel rankTitleLabel;
	public UILabel percentileLabel;
	public UILabel percentileTitleLabel;
	public UILabel shipsDestroyedLabel;
	public UILabel shotsFiredLabel;
	public UILabel hitPercentageLabel;
	public UILabel closeRangeDestroy;
	
	private Game_Manager gameManager;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>();
		isSurvivalLevel = gameManager.GetCurrentLevel().Equals("Survival");
	}
	
	// Update is called once per frame
	void Update () {
		SetLocalScoreInfo();

		
		if(isSurvivalLevel) {
			SetOnlineScore();
		}
	}
	
	IEnumerator GetRanking(long score) {
		string url = 
			"http://www.scores.example/getRanking.php?&score=" + 
			score;
		isCheckingOnline = true;
		WWW thisWeb = new WWW(url);
		yield return thisWeb;

		// On error nothing changes, so the labels keep their text and no further request is made.
		if(thisWeb.error == null) {
			string webText = thisWeb.text;
			
			char[] delimiterChars = {','};
			// The reply is comma-separated, with the rank first and then the total number of
			// scores.
			string[] values = webText.Split(delimiterChars);
			rankingString = values[0];
			totalScoresString = values[1];
			isOnlineDataCollected = true;
		}
	}
	
	private void SetOnlineScore() {
		int shouldShareScore = PlayerPrefs.GetInt("ShareData");
		// PlayerPrefs.GetInt returns 0 for a missing key, so sharing stays off until ShareData is
		// set to 1.
		bool doShare = shouldShareScore == 1 ? true : false;
		rankLabel.gameObject.SetActive(true);
		rankTitleLabel.gameObject.SetActive(true);
		percentileLabel.gameObject.SetActive(true);
		percentileTitleLabel.gameObject.SetActive(true);
		
		if(!isCheckingOnline && doShare) {
			StartCoroutine(GetRanking(gameManager.getScore()));
		}
		
		if(isOnlineDataCollected && doShare) {
			//Get String Ranking and Total Scores, turn them into floats,
			//then figure out the percentile. 
			long longRanking = long.Parse(rankingString);
			long longScores = long.Parse(totalScoresString);
			
			float ranking = longRanking;
			float totalScores = longScores;
			// Example: rank 30 of 200 gives 0.15, which rounds to 15 and shows as 85%.
			float floatRanking = ranking/totalScores;
			
			float percentileRanking = Mathf.Round(floatRanking*100f);
			percentileRanking = 100f - percentileRanking;
			
			// Rank 1 always shows 100%; rank 1 of 50 would otherwise give 98.
			if(longRanking == 1) {
				percentileRanking = 100;
			}
			
			rankLabel.text = string.Format("{0:n0}", longRanking);
			percentileLabel.text = percentileRanking.ToString() + "% (" +
								 PerformanceRater.GetOnlinePercentileScore(percentileRanking) +
								")";
	
			//Terminate loop
			isOnlineDataCollected = false;
		}
		
		if(!doShare) {
			rankLabel.text = "DISABLED";
			percentileLabel.text = "DISABLED";
		}
	}
	
	private void SetLocalScoreInfo() {
		if(isLocalInfoSet) { return; }
		
		scoreLabel.text = string.Format("{0:n0}",gameManager.getScore());
		shotsFiredLabel.text = string.Format("{0:n0}", gameManager.GetShotsFired());
		shipsDestroyedLabel.text = string.Format("{0:n0}", gameManager.GetTotalKills());
		closeRangeDestroy.text = string.Format("{0:n0}", gameManager.GetCloseRangeKills());
		
		float shotsMissed = gameManager.GetShotsMissed();
		// Hit rate is hits over shots, and Max with 1 avoids dividing by zero. Example: 40 fired
		// with 10 missed gives 0.75, shown as 75%.
		float hitPercentage = (gameManager.GetShotsFired() - shotsMissed)/Mathf.Max(gameManager.GetShotsFired(), 1);
		float percentageCalc = Mathf.Round(hitPercentage*100f);
		hitPercentageLabel.text = percentageCalc.ToString() + "%";
		isLocalInfoSet = true;
	}
}
