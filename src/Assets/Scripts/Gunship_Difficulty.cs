/*
 * Maps a difficulty level to the gunship's speed and to each turret's fire rate, projectile speed,
 * burst and firing range, drawing random values from the given ranges.
 */
using UnityEngine;

public class Gunship_Difficulty : Enemy_Difficulty
{
	public override void SetDifficultyLevel(int difficultyLevel)
	{
		this.difficultyLevel = difficultyLevel;
		
		// Only levels 0 to 10 have cases; any other value is stored but changes no attribute.
		// Levels 9 and 10 lower the minimum speed to 8.5, shorten burstTime to 0.75 and extend the
		// firing range to 75.
		switch(difficultyLevel)
		{
			case 0:
				SetAttributes(10.5f, 10.5f, 2, 2, 35, 35, 5, 1, 50);
			break;
		
			case 1:
				SetAttributes(10.5f, 10.5f, 2, 2, 35, 35, 5, 1, 50);
			break;
		
			case 2:
				SetAttributes(10.5f, 10.5f, 2, 1.5f, 35, 35, 5, 1, 50);
			break;
		
			case 3:
				SetAttributes(10.5f, 10.5f, 2, 1.5f, 35, 35, 5, 1, 50);
			break;
		
			case 4:
				SetAttributes(10.5f, 10.5f, 2, 1.5f, 35, 35, 5, 1, 50);
			break;
		
			case 5:
				SetAttributes(10.5f, 10.5f, 2, 1.5f, 35, 35, 5, 1, 50);
			break;
		
			case 6:
				SetAttributes(10.5f, 10.5f, 2, 1.5f, 35, 35, 5, 1, 50);
			break;
		
			case 7:
				SetAttributes(10.5f, 10.5f, 2, 1.5f, 35, 35, 5, 1, 50);
			break;
		
			case 8:
				SetAttributes(10.5f, 10.5f, 2, 1.5f, 35, 35, 5, 1, 50);
			break;
		
			case 9:
				SetAttributes(8.5f, 10.5f, 2, 1.5f, 35, 35, 5, 0.75f, 75);
			break;
		
			case 10:
				SetAttributes(8.5f, 10.5f, 2, 1.5f, 35, 35, 5, 0.75f, 75);
			break;
		}
		
	}
	
	/// <summary>
	/// The ship's speed is drawn once, but every turret draws its own fire rate and projectile
	/// speed; equal bounds, such as 35 and 35, give a fixed value. Example: at level 9 each turret
	/// fires 6-shot bursts (5 + 1) with shots 0.15 s apart (0.75 / 5).
	/// </summary>
	private void SetAttributes(float minSpeed, float maxSpeed, 
		float minFireRate, float maxFireRate,
		float minProjectileSpeed, float maxProjectileSpeed, 
		int burstRate, float burstTime, 
		float firingRange)
	{
		Gunship_Behavior gunshipBehavior = this.gameObject.GetComponent<Gunship_Behavior>();
		Enemy_Turret[] turretArray = gunshipBehavior.GetTurretArray();
		
		gunshipBehavior.SetSpeed(Random.Range(minSpeed, maxSpeed));
		
		for (int j = 0; j < turretArray.Length; j++)
		{
			Enemy_Turret currentTurret = turretArray[j];
			currentTurret.SetFireRate(Random.Range(minFireRate, maxFireRate));
			currentTurret.SetProjectileSpeed(Random.Range(minProjectileSpeed, maxProjectileSpeed));
			currentTurret.SetBurstRate(burstRate, burstTime);
			currentTurret.SetMinimumFireDistance(firingRange);
		}
	}
}
