/*
 * Sets a warship's speed and every turret's firing values from a difficulty level between 0 and 5.
 * Any other level only stores the number.
 */
using UnityEngine;

public class Warship_Difficulty : Enemy_Difficulty {

	void Start () {
		
	}
	
	public override void SetDifficultyLevel(int difficultyLevel){
		
		this.difficultyLevel = difficultyLevel;
		
		switch(difficultyLevel){
		// The arguments are the speed range, fire rate range, projectile speed range, burstRate,
		// burstTime and firing range. Speed is always 2.5, and levels 2 to 4 are identical.
		case 0: SetAttributes(2.5f,2.5f,2f,2f, 20f, 20f, 3, 1f, 65f);  
			break;
		case 1: SetAttributes(2.5f,2.5f,2f,2f, 15f, 15f, 3, 1f, 65f);
			break;
		case 2: SetAttributes(2.5f,2.5f,2f,1.5f, 15f, 15f, 3, 1f, 65f); 
			break;
		case 3: SetAttributes(2.5f,2.5f,2f,1.5f, 15f, 15f, 3, 1f, 65f); 
			break;
		case 4: SetAttributes(2.5f,2.5f,2f,1.5f, 15f, 15f, 3, 1f, 65f);
			break;
		case 5: SetAttributes(2.5f,2.5f,1.5f,1f, 25f, 30f, 3, 0.75f, 75f);
			break;
		default: break;
		}
	}
	
	private void SetAttributes(float minSpeed, float maxSpeed, float minFireRate, float maxFireRate, float minProjectileSpeed, 
			float maxProjectileSpeed, int burstRate, float burstTime, float firingRange){
		
		Warship_Behavior warship = gameObject.GetComponent<Warship_Behavior>();
		Enemy_Turret[] turretArray = warship.GetTurretArray();
		
		warship.SetSpeed(Random.Range (minSpeed,maxSpeed));
		
		for (int i = 0; i < turretArray.Length; i++) {
		
			Enemy_Turret turret = turretArray[i];
			turret.SetFireRate(Random.Range (minFireRate,maxFireRate));
			turret.SetProjectileSpeed(Random.Range(minProjectileSpeed, maxProjectileSpeed));
			turret.SetBurstRate(burstRate, burstTime);
			turret.SetMinimumFireDistance(firingRange);
			
			// Turret 0 overrides the shared values: burst 2 with time 0.5, 1.5 times the maximum
			// projectile speed and double the range. At level 5 that gives it a projectile speed
			// of 45 and a range of 150.
			if(i == 0){
				turret.SetBurstRate(2, 0.5f);
				turret.SetProjectileSpeed(maxProjectileSpeed * 1.5f);
				turret.SetMinimumFireDistance(firingRange * 2);
			}
		}
	}
}
