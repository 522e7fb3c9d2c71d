using UnityEngine;

/// <summary>
/// Every value is a random pick inside a per-level range, so mines of the same level still differ.
/// </summary>
public class Mine_Difficulty : Enemy_Difficulty 
{	
	public override void SetDifficultyLevel (int difficultyLevel)
	{
		this.difficultyLevel = difficultyLevel;
		
		// Levels 0 to 10 have their own rows. Any other value, including a negative one, gets the
		// level 0 values.
		switch (difficultyLevel)
		{
		case 0:
			// Arguments are speed min/max, closing range min/max and lead distance min/max.
			SetAttributes(0.2f, 0.21f, 15.0f, 15.5f, 10.0f, 10.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 1:
			SetAttributes(0.21f, 0.22f, 14.5f, 15.0f, 9.0f, 10.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 2:
			SetAttributes(0.22f, 0.24f, 14.0f, 14.5f, 8.0f, 10.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 3:
			SetAttributes(0.23f, 0.25f, 13.5f, 14.0f, 7.0f, 10.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 4:
			SetAttributes(0.25f, 0.28f, 13.0f, 13.5f, 6.0f, 10.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 5:
			SetAttributes(0.27f, 0.29f, 12.5f, 13.0f, 5.0f, 10.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 6:
			SetAttributes(0.30f, 0.32f, 12.0f, 12.5f, 4.5f, 10.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 7:
			SetAttributes(0.32f, 0.35f, 11.5f, 12.0f, 4.0f, 10.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 8:
			// From level 8 the lead range narrows to 3.5–5.5, so the mine aims closer to the
			// player.
			SetAttributes(0.34f, 0.36f, 11.0f, 11.5f, 3.5f, 5.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 9:
			SetAttributes(0.36f, 0.38f, 10.5f, 11.0f, 3.5f, 5.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 10:
			SetAttributes(0.38f, 0.40f, 9.5f, 10.5f, 3.5f, 5.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		default:
			SetAttributes(0.2f, 0.21f, 15.0f, 15.5f, 10.0f, 10.5f); //for each difficulty.. Change the range so it get less predictable.
			break;
		}		
	}
	
	//work a range of values based on the difficulty.
	private void SetAttributes(float minSpeed, float maxSpeed, float minClosingRange, float maxClosingRange, float minLeadDistance, float maxLeadDistance)
	{
		// Requires Mine_Behavior on this same object.
		Mine_Behavior behavior = gameObject.GetComponent<Mine_Behavior>();
		
		//set the general speed
		behavior.SetSpeed(Random.Range (minSpeed * 50.0f, maxSpeed * 50.0f));
		//set the closing range for when the game switches between targeting ahead of time and when it gets close
		behavior.SetCloseRange(Random.Range (minClosingRange, maxClosingRange));
		//set the targeting distance for when the mine is pursuing ahead of the player
		behavior.SetTargetingLead(Random.Range (minLeadDistance, maxLeadDistance));
	}
	
}
