/*
 * Stores a difficulty level and, for levels 0 to 10, passes SetAttributes three min/max ranges
 * picked for that level. The stored level is what Enemy_Collision reads to scale the score. A
 * level outside 0 to 10 is still stored.
 */
using UnityEngine;

public class Chaser_Difficulty : Enemy_Difficulty {

	public Chaser_Difficulty(){

	}

	public override void SetDifficultyLevel(int difficultyLevel){
		this.difficultyLevel = difficultyLevel;
		// Across the levels, the first pair rises from 0.2–0.21 to 0.38–0.4 and the second falls
		// from 15–15.5 to 9.5–10.5. The third's lower bound falls from 10 to 3.5, and its upper
		// bound drops from 10.5 to 5.5 at level 8.
		switch(this.difficultyLevel){
		case 0:
			SetAttributes(0.2f, 0.21f, 15f, 15.5f, 10f, 10.5f);
			break;
		case 1:
			SetAttributes(0.21f, 0.22f, 14.5f, 15f, 9f, 10.5f);
			break;
		case 2:
			SetAttributes(0.22f, 0.24f, 14f, 14.5f, 8f, 10.5f);
			break;
		case 3:
			SetAttributes(0.23f, 0.25f, 13.5f, 14f, 7f, 10.5f);
			break;
		case 4:
			SetAttributes(0.25f, 0.28f, 13f, 13.5f, 6f, 10.5f);
			break;
		case 5:
			SetAttributes(0.27f, 0.29f, 12.5f, 13f, 5f, 10.5f);
			break;
		case 6:
			SetAttributes(0.3f, 0.32f, 12f, 12.5f, 4.5f, 10.5f);
			break;
		case 7:
			SetAttributes(0.32f, 0.35f, 11.5f, 12f, 4f, 10.5f);
			break;
		case 8:
			SetAttributes(0.34f, 0.36f, 11f, 11.5f, 3.5f, 5.5f);
			break;
		case 9:
			SetAttributes(0.36f, 0.38f, 10.5f, 11f, 3.5f, 5.5f);
			break;
		case 10:
			SetAttributes(0.38f, 0.4f, 9.5f, 10.5f, 3.5f, 5.5f);
			break;
		}
	}

	private void SetAttributes(float minSpeed, float maxSpeed, 
	                           float minClosingRange, float maxClosingRange,
	                           float minLeadDistance, float maxLeadDistance){
		
	}
}
