using UnityEngine;

public class Saucer_Difficulty : Enemy_Difficulty 
{	
	public override void SetDifficultyLevel (int difficultyLevel)
	{
		this.difficultyLevel = difficultyLevel;
		
		// There is no default case. Levels outside 0–10 keep whatever the saucer had before.
		switch (difficultyLevel)
		{
		case 0:
			// Arguments are speed, fire rate and projectile speed as min/max pairs, then burst
			// count, burst time and firing range. Speed is 10.5 at every level.
			SetAttributes(10.5f, 10.5f, 2.0f, 2.0f, 30.0f, 30.0f, 5, 1.0f, 40.0f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 1:
			SetAttributes(10.5f, 10.5f, 2.0f, 2.0f, 35.0f, 40.0f, 5, 1.0f, 40.0f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 2:
			// From level 2 the fire rate range runs from 2 down to 1.5.
			SetAttributes(10.5f, 10.5f, 2.0f, 1.5f, 40.0f, 40.0f, 5, 1.0f, 40.0f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 3:
			SetAttributes(10.5f, 10.5f, 2.0f, 1.5f, 40.0f, 40.0f, 10, 1.0f, 40.0f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 4:
			SetAttributes(10.5f, 10.5f, 2.0f, 1.5f, 40.0f, 40.0f, 10, 1.0f, 40.0f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 5:
			SetAttributes(10.5f, 10.5f, 2.0f, 1.5f, 40.0f, 40.0f, 10, 1.0f, 40.0f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 6:
			SetAttributes(10.5f, 10.5f, 2.0f, 1.5f, 40.0f, 45.0f, 10, 1.0f, 40.0f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 7:
			SetAttributes(10.5f, 10.5f, 2.0f, 1.5f, 40.0f, 45.0f, 10, 1.0f, 40.0f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 8:
			SetAttributes(10.5f, 10.5f, 2.0f, 1.5f, 40.0f, 45.0f, 10, 1.0f, 40.0f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 9:
			// Levels 9 and 10 raise projectile speed to 45–50, cut burst time to 0.75 and extend
			// firing range to 50.
			SetAttributes(10.5f, 10.5f, 2.0f, 1.5f, 45.0f, 50.0f, 10, 0.75f, 50.0f); //for each difficulty.. Change the range so it get less predictable.
			break;
		case 10:
			SetAttributes(10.5f, 10.5f, 2.0f, 1.5f, 45.0f, 50.0f, 10, 0.75f, 50.0f); //for each difficulty.. Change the range so it get less predictable.
			break;
			
		}
	}
	
	//work a range of values based on the difficulty.
	private void SetAttributes(float minSpeed, float maxSpeed, 
	                           float minFireRate, float maxFireRate, 
	                           float minProjectileSpeed, float maxProjectileSpeed,
	                           int burstRate, float burstTime, float firingRange)
	{
		Saucer_Behavior behavior = gameObject.GetComponent<Saucer_Behavior>();
		behavior.SetSpeed (Random.Range(minSpeed, maxSpeed));
		
		Enemy_Turret turret = behavior.GetTurret();
		turret.SetFireRate (Random.Range(minFireRate, maxFireRate));
		turret.SetProjectileSpeed (Random.Range(minProjectileSpeed, maxProjectileSpeed));
		// Burst and range values are passed as given. Only speed, fire rate and projectile speed
		// vary per saucer.
		turret.SetBurstRate(burstRate, burstTime);
		turret.SetMinimumFireDistance (firingRange);
	}
}
