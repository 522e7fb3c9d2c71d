/*
 * Maps a difficulty level from 0 to 10 onto randomized stats for the BigShooter_Behavior on the
 * same GameObject and its turret. SetDifficultyLevel stores the level, which Enemy_Collision later
 * reads to scale the score. It then picks one row of ranges and passes it to SetAttributes, which
 * rolls each value once with Random.Range. A level outside 0 to 10 matches no case, so the level
 * is stored but the previous stats stay.
 */
using UnityEngine;

public class BigShooter_Difficulty : Enemy_Difficulty {

	public BigShooter_Difficulty(){

	}

	public override void SetDifficultyLevel(int difficultyLevel){
		this.difficultyLevel = difficultyLevel;

		// Each case gives a speed range, a fire-rate range, a projectile-speed range, a burst
		// count and time, and a firing range. Burst values stay 5 and 1 at every level, while
		// firing range climbs by one per level from 20 to 30.
		switch(this.difficultyLevel){
		case 0:
			SetAttributes(8.5f, 8.5f, 
			              2f, 2f, 
			              20f, 20f, 
			              5, 1f, 
			              20f);
			break;
		case 1:
			SetAttributes(8.5f, 8.5f, 
			              2f, 2f, 
			              22f, 24f, 
			              5, 1f, 
			              21f);
			break;
		case 2:
			SetAttributes(8.5f, 9.5f, 
			              2f, 1.5f, 
			              24f, 26f, 
			              5, 1f, 
			              22f);
			break;
		case 3:
			SetAttributes(9.5f, 10.5f, 
			              2f, 1.5f, 
			              26f, 28f, 
			              5, 1f, 
			              23f);
			break;
		case 4:
			SetAttributes(9.5f, 10.5f, 
			              2f, 1.5f, 
			              28f, 30f, 
			              5, 1f, 
			              24f);
			break;
		case 5:
			SetAttributes(9.5f, 11.5f, 
			              2f, 1.5f, 
			              30f, 32f, 
			              5, 1f, 
			              25f);
			break;
		case 6:
			SetAttributes(9.5f, 11.5f, 
			              2f, 1f, 
			              32f, 34f, 
			              5, 1f, 
			              26f);
			break;
		case 7:
			SetAttributes(9.5f, 12.5f, 
			              2f, 1f, 
			              34f, 36f, 
			              5, 1f, 
			              27f);
			break;
		case 8:
			SetAttributes(10.5f, 12.5f, 
			              2f, 1f, 
			              36f, 38f, 
			              5, 1f, 
			              28f);
			break;
		case 9:
			SetAttributes(11.5f, 12.5f, 
			              2f, 1f, 
			              38f, 40f, 
			              5, 1f, 
			              29f);
			break;
		case 10:
			// Level 10 drops both fire-rate bounds to 0.5, while the other levels use values from
			// 2 down to 1.
			SetAttributes(12.5f, 15f, 
			              0.5f, 0.5f, 
			              38f, 42f, 
			              5, 1f, 
			              30f);
			break;
		}
	}

	private void SetAttributes(float minSpeed, float maxSpeed,
	                          float minFireRate, float maxFireRate,
	                          float minProjectileSpeed, float maxProjectileSpeed,
	                          int burstRate, float burstTime,
	                          float firingRange){
		// Requires BigShooter_Behavior on this GameObject; the turret is fetched from it, and
		// every stat below is written to one or the other.
		BigShooter_Behavior bigShooterBehavior = this.gameObject.GetComponent<BigShooter_Behavior>();
		Enemy_Turret enemyTurret = bigShooterBehavior.GetTurret();

		// Float Random.Range includes both ends, so level 0's equal bounds give a fixed speed of
		// 8.5, while level 10 picks anywhere from 12.5 to 15.
		bigShooterBehavior.SetSpeed(Random.Range(minSpeed, maxSpeed));

		enemyTurret.SetFireRate(Random.Range(minFireRate, maxFireRate));
		enemyTurret.SetProjectileSpeed(Random.Range(minProjectileSpeed, maxProjectileSpeed));
		enemyTurret.SetBurstRate(burstRate, burstTime);
		enemyTurret.SetMinimumFireDistance(firingRange);
	}
}
