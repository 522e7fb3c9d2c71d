/*
 * Fills the level-complete screen once, on the first Update after Start caches Game_Manager. It
 * shows score, shots, kills, close-range kills, the rounded hit percentage and a rating text from
 * PerformanceRater.
 */
using UnityEngine;

public class GUI_LevelFinished : MonoBehaviour {
	
	private bool isLocalInfoSet = false;
	
	public UILabel scoreLabel;
	public UILabel shotsFiredLabel;
	public UILabel shipsDestroyedLabel;
	public UILabel hitPercentageLabel;
	public UILabel levelRating;
	public UILabel closeRangeLabel;
	
	private Game_Manager gameManager;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>();
	}
	
	// Update is called once per frame
	void Update () {
		SetLocalScoreInfo();
	}
	
	private void SetLocalScoreInfo() {
		if(isLocalInfoSet) { return; }
		
		scoreLabel.text = string.Format("{0:n0}",gameManager.getScore());
		shotsFiredLabel.text = string.Format("{0:n0}",gameManager.GetShotsFired());
		shipsDestroyedLabel.text = string.Format("{0:n0}",gameManager.GetTotalKills());
		closeRangeLabel.text = string.Format("{0:n0}",gameManager.GetCloseRangeKills());
		
		float shotsMissed = gameManager.GetShotsMissed();
		// Max with 1 keeps zero shots from dividing by zero; for example, 20 fired with 5 missed
		// gives 0.75, shown as 75%.
		float hitPercentage = (gameManager.GetShotsFired() - shotsMissed)/Mathf.Max(gameManager.GetShotsFired(), 1);
		float percentageCalc = Mathf.Round(hitPercentage*100f);
		hitPercentageLabel.text = percentageCalc.ToString() + "%";
		
		// The rater gets the hit rate as a 0 to 1 fraction, not the rounded percentage.
		levelRating.text = 
			PerformanceRater.GetPerformanceRating(
				hitPercentage,
				gameManager.GetTotalKills(),
				gameManager.GetCloseRangeKills());
			
		isLocalInfoSet = true;
	}

}
