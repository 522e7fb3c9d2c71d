/*
 * Maps a score to a letter from A to E in bands of 20 points.
 */
using UnityEngine;

public static class PerformanceRater {

	public static string GetOnlinePercentileScore(float percentile){
		if(percentile >= 80){return "A";}
		if(percentile >= 60){return "B";}
		if(percentile >= 40){return "C";}
		if(percentile >= 20){return "D";}
		return "E";
	}
	
	public static string GetPerformanceRating(float hitPercentage, int kills, int closeRangeKills){
		float rating = hitPercentage * 100f;
		if(kills > 0){
			// For example, a 0.5 hit rate with 4 of 8 kills at close range gives 50 × 1.5 = 75,
			// which is a B.
			rating *= 1f + (float)closeRangeKills / kills;
		}
		return GetOnlinePercentileScore(Mathf.Min(rating, 100f));
	}
}
