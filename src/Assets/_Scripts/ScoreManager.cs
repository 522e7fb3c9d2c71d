/*
 * Keeps a ten-place high-score table, highest first, in the PlayerPrefs keys HighScore0 to
 * HighScore9 with matching initials keys. Missing keys read as 0.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

	private int tableSize = 10;
	
	public long GetHighestScore(){
		return GetScore(0);
	}
	
	public bool IsHighScore(long score){
		return score > 0 && score > GetScore(tableSize - 1);
	}
	
	public void CommitScore(float score, string initials){
		int place = tableSize;
		// Climbs from the bottom while the score beats the entry above it: with 500, 300 and 100
		// stored, a score of 400 stops at place 1.
		while(place > 0 && score > GetScore(place - 1)){
			place--;
		}
		if(place == tableSize){return;}
		// Entries from place downward shift one slot, and the last one is dropped.
		for(int i = tableSize - 1; i > place; i--){
			PlayerPrefs.SetInt("HighScore" + i, (int)GetScore(i - 1));
			PlayerPrefs.SetString("HighScoreInitials" + i, PlayerPrefs.GetString("HighScoreInitials" + (i - 1)));
		}
		PlayerPrefs.SetInt("HighScore" + place, (int)score);
		PlayerPrefs.SetString("HighScoreInitials" + place, initials);
		PlayerPrefs.Save();
	}
	
	private long GetScore(int place){
		return PlayerPrefs.GetInt("HighScore" + place);
	}
}
