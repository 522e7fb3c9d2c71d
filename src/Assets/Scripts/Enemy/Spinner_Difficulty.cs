/*
 * Gives the Spinner_Behavior on this object a random speed from a band picked by difficulty level.
 */
using UnityEngine;

public class Spinner_Difficulty : Enemy_Difficulty {
	
	public override void SetDifficultyLevel(int difficultyLevel){
		
		this.difficultyLevel = difficultyLevel;
		
		// Level 0 uses 5–7. Levels 1 to 10 start at 7–10, and both ends rise by 1 per level, so
		// level 3 gives 9–12. Any other level only stores the number.
		switch(difficultyLevel){
		case 0: SetAttributes(5f, 7f);  
			break;
		case 1: SetAttributes(7f, 10f);			
			break;
		case 2: SetAttributes(8f, 11f); 
			break;
		case 3: SetAttributes(9f, 12f); 
			break;
		case 4: SetAttributes(10f, 13f);
			break;
		case 5: SetAttributes(11f, 14f);
			break;
		case 6: SetAttributes(12f, 15f);
			break;
		case 7: SetAttributes(13f, 16f);
			break;
		case 8: SetAttributes(14f, 17f);
			break;
		case 9: SetAttributes(15f, 18f);
			break;
		case 10: SetAttributes(16f, 19f);
			break;
		default: break;
		}
	}
	
	private void SetAttributes(float minSpeed, float maxSpeed){
		
		float spinnerSpeed = Random.Range (minSpeed,maxSpeed);
		gameObject.GetComponent<Spinner_Behavior>().SetSpeed(spinnerSpeed);
	}
}
