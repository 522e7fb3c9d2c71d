/*
 * Holds one Generic_Pool for each kind of projectile, spark, explosion, enemy debris, power-up and
 * score bonus label, and hands each one out through a matching getter. No method here creates or
 * changes a pool.
 */
using UnityEngine;

public class Master_Object_Pool : MonoBehaviour {

	/// <summary>
	/// Nothing in this class assigns these public fields. They must be set from outside before use,
	/// or the matching getter returns null.
	/// </summary>
	public Generic_Pool projectilePool;
	public Generic_Pool projectileSparkPool;
	public Generic_Pool projectileSparkLargePool;
	public Generic_Pool projectileExplosionPool;
	public Generic_Pool shooterProjectilePool;
	public Generic_Pool gunshipProjectilePool;
	public Generic_Pool saucerProjectilePool;
	public Generic_Pool mineDebrisPool;
	public Generic_Pool bigMineDebrisPool;
	public Generic_Pool spinnerDebrisPool;
	public Generic_Pool shooterDebrisPool;
	public Generic_Pool bigShooterDebrisPool;
	public Generic_Pool gunshipDebrisPool;
	public Generic_Pool warshipDebrisPool;
	public Generic_Pool saucerDebrisPool;
	public Generic_Pool orbiterDebrisPool;
	public Generic_Pool powerUpPool;
	public Generic_Pool scoreBonusLabelPool;
	
	/// <summary>
	/// Each getter only returns its own field, so reading the field directly gives the same pool.
	/// </summary>
	public Generic_Pool GetProjectilePool(){
		return projectilePool;
	}
	
	public Generic_Pool GetProjectileSparkPool(){
		return projectileSparkPool;
	}
	
	public Generic_Pool GetProjectileSparkLargePool(){
		return projectileSparkLargePool;
	}
	
	public Generic_Pool GetProjectileExplosionPool(){
		return projectileExplosionPool;
	}
	
	public Generic_Pool GetShooterProjectilePool(){
		return shooterProjectilePool;
	}
	
	public Generic_Pool GetGunshipProjectilePool(){
		return gunshipProjectilePool;
	}
	
	public Generic_Pool GetSaucerProjectilePool(){
		return saucerProjectilePool;
	}
	
	public Generic_Pool GetMineDebrisPool(){
		return mineDebrisPool;
	}
	
	public Generic_Pool GetBigMineDebrisPool(){
		return bigMineDebrisPool;
	}
	
	public Generic_Pool GetSpinnerDebrisPool(){
		return spinnerDebrisPool;
	}
	
	public Generic_Pool GetShooterDebrisPool(){
		return shooterDebrisPool;
	}
	
	public Generic_Pool GetBigShooterDebrisPool(){
		return bigShooterDebrisPool;
	}
	
	public Generic_Pool GetGunshipDebrisPool(){
		return gunshipDebrisPool;
	}
	
	public Generic_Pool GetWarshipDebrisPool(){
		return warshipDebrisPool;
	}
	
	public Generic_Pool GetSaucerDebrisPool(){
		return saucerDebrisPool;
	}
	
	public Generic_Pool GetOrbiterDebrisPool(){
		return orbiterDebrisPool;
	}
	
	public Generic_Pool GetPowerUpPool(){
		return powerUpPool;
	}
	
	public Generic_Pool GetScoreBonusLabelPool(){
		return scoreBonusLabelPool;
	}
}
