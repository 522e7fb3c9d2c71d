/*
 * Maps difficulty levels 0 to 5 to a radius rising by 5 per level, from 25 to 50. It stores the
 * level and forwards the radius to Bomb_Behavior.SetRadius on the same GameObject; other levels
 * store the level only.
 */
using UnityEngine;

public class Bomb_Difficulty : Enemy_Difficulty {

	public Bomb_Difficulty(){

	}

	public override void SetDifficultyLevel(int difficultyLevel){
		this.difficultyLevel = difficultyLevel;
		switch(this.difficultyLevel){
		case 0:
			SetAttributes(25f);
			break;
		case 1:
			SetAttributes(30f);
			break;
		case 2:
			SetAttributes(35f);
			break;
		case 3:
			SetAttributes(40f);
			break;
		case 4:
			SetAttributes(45f);
			break;
		case 5:
			SetAttributes(50f);
			break;
		}
	}

	private void SetAttributes(float bombRadius){
		Bomb_Behavior bombBehavior = this.gameObject.GetComponent<Bomb_Behavior>();
		bombBehavior.SetRadius(bombRadius);
	}

}
