/*
 * Maps a difficulty level from 0 to 10 to ranges for the shooter's movement speed, turret fire
 * rate and projectile speed, plus a fixed burst count, burst time and minimum firing distance.
 * SetAttributes draws one random value within each range and pushes it into Shooter_Behavior and
 * its turret, so two shooters at the same level can differ. A level outside 0 to 10 matches no
 * case and leaves the earlier attributes in place.
 */
using UnityEngine;

public class Shooter_Difficulty : Enemy_Difficulty 
{
	void Start () 
	{
	
	}

	void Update () 
	{
	
	}
	
	public override void SetDifficultyLevel (int difficultyLevel)
	{
		this.difficultyLevel = difficultyLevel;
		
		switch (difficultyLevel)
		{
		case 0:	//BASIC
			SetAttributes(8.5f, 8.5f, 2.0f, 2.0f, 20.0f, 20.0f, 2, 1.0f, 20.0f);
			break;
		case 1:	
			SetAttributes(8.5f, 8.5f, 2.0f, 2.0f, 22.0f, 24.0f, 2, 1.0f, 20.0f);
			break;
		case 2:	
			SetAttributes(8.5f, 9.5f, 2.0f, 1.5f, 24.0f, 26.0f, 3, 1.0f, 20.0f);
			break;
		case 3:	
			SetAttributes(9.5f, 10.5f, 2.0f, 1.5f, 26.0f, 28.0f, 3, 1.0f, 20.0f);
			break;
		case 4:	
			SetAttributes(9.5f, 10.5f, 2.0f, 1.5f, 28.0f, 30.0f, 3, 1.0f, 20.0f);
			break;
		case 5:	//NORMAL
			SetAttributes(9.5f, 11.5f, 2.0f, 1.5f, 30.0f, 32.0f, 4, 1.0f, 25.0f);
			break;
		case 6:	
			SetAttributes(9.5f, 11.5f, 2.0f, 1.0f, 32.0f, 34.0f, 4, 1.0f, 25.0f);
			break;
		case 7:	
			SetAttributes(9.5f, 12.5f, 2.0f, 1.0f, 34.0f, 36.0f, 4, 1.0f, 25.0f);
			break;
		case 8:	
			SetAttributes(10.5f, 12.5f, 2.0f, 1.0f, 36.0f, 38.0f, 5, 1.0f, 25.0f);
			break;
		case 9:	//SUPER HARD
			SetAttributes(11.5f, 12.5f, 2.0f, 1.0f, 38.0f, 40.0f, 5, 1.0f, 25.0f); 
			break;
		case 10:
			// Level 10 is the only level with a 0.5 fire rate value, against values from 1.0 to
			// 2.0 at every other level.
			SetAttributes(12.5f, 15.0f, 0.5f, 0.5f, 38.0f, 42.0f, 5, 1.0f, 25.0f); 
			break;
		}		
	}
	
	//work a range of values based on the difficulty.
	private void SetAttributes(float minSpeed, float maxSpeed, 
	                           float minFireRate, float maxFireRate, 
	                           float minProjectileSpeed, float maxProjectileSpeed,
	                            int burstRate, float burstTime, float firingRange)
	{
		// GetComponent returns null if this object has no Shooter_Behavior, and the setters below
		// would then throw.
		Shooter_Behavior behavior = gameObject.GetComponent<Shooter_Behavior>();
		
		Enemy_Turret turret = behavior.GetTurret();
		
		//set the speed of the shooter
		behavior.SetSpeed(Random.Range(minSpeed, maxSpeed));
		
		//set the turret shooting rate
		turret.SetFireRate (Random.Range(minFireRate, maxFireRate));
		
		//set the speed of the projectile being fired..
		turret.SetProjectileSpeed (Random.Range(minProjectileSpeed, maxProjectileSpeed));

		// Burst values are passed as given, not randomized, e.g. 4 and 1.0 at level 5.
		turret.SetBurstRate(burstRate, burstTime);
		
		turret.SetMinimumFireDistance (firingRange);
	}
}
