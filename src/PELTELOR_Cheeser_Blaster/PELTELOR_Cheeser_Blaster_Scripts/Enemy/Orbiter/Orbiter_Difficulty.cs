using UnityEngine;

/// <summary>
/// Close and far speeds are random in a range; orbital spin and turn speed are fixed per level.
/// </summary>
public class Orbiter_Difficulty : Enemy_Difficulty 
{
	public override void SetDifficultyLevel (int difficultyLevel)
	{
		this.difficultyLevel = difficultyLevel;
		
		// There is no default case. Any level outside 0–10 leaves the behavior's current speeds
		// unchanged.
		switch (difficultyLevel)
		{
		case 0:
			// Level 0 creeps faster (10) but dashes slower (20). Levels 1 to 10 all use 5 and 35,
			// the behavior's field defaults.
			SetAttributes(10.0f, 10.0f, 20.0f, 20.0f, 250.0f, 1.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 1:
			SetAttributes(5.0f, 5.0f, 35.0f, 35.0f, 250.0f, 1.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 2:
			SetAttributes(5.0f, 5.0f, 35.0f, 35.0f, 250.0f, 1.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 3:
			SetAttributes(5.0f, 5.0f, 35.0f, 35.0f, 250.0f, 1.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 4:
			SetAttributes(5.0f, 5.0f, 35.0f, 35.0f, 250.0f, 1.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 5:
			SetAttributes(5.0f, 5.0f, 35.0f, 35.0f, 250.0f, 1.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 6:
			SetAttributes(5.0f, 5.0f, 35.0f, 35.0f, 250.0f, 1.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 7:
			SetAttributes(5.0f, 5.0f, 35.0f, 35.0f, 250.0f, 1.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 8:
			SetAttributes(5.0f, 5.0f, 35.0f, 35.0f, 250.0f, 1.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 9:
			SetAttributes(5.0f, 5.0f, 35.0f, 35.0f, 250.0f, 1.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 10:
			SetAttributes(5.0f, 5.0f, 35.0f, 35.0f, 250.0f, 1.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		}		
	}
	
	//work a range of values based on the difficulty.
	private void SetAttributes(float closeSpeedMin, float closeSpeedMax, float farSpeedMin, float farSpeedMax, float orbitalSpeed, float turnSpeed)
	{
		Orbiter_Behavior behavior = gameObject.GetComponent<Orbiter_Behavior>();

		// Equal min and max make Random.Range return that exact value.
		behavior.SetCloseSpeed(Random.Range(closeSpeedMin, closeSpeedMax)); 
		behavior.SetFarSpeed(Random.Range(farSpeedMin, farSpeedMax)); 
		behavior.SetOrbitalSpeed(orbitalSpeed); 
		behavior.SetTurnSpeed(turnSpeed);


	}
}
