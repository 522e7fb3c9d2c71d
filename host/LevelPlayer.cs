// Builds a level's player ship (movement, firing, collision with its two explosion prefabs, effects, trigger collider,
// rigidbody, audio), the Player_Trailer that follows it and the fury particles of the invincibility power-up.
using UnityEngine;

public static class LevelPlayer {

	/// <summary>
	/// The ship starts at the origin at PlayHeight (10). Its rigidbody freezes Y and every
	/// rotation, so physics can only move it across the x and z plane at that height.
	/// </summary>
	public static GameObject Build() {
		GameObject ship = Art.Visual("PlayerShip", null, "PlayerShip");
		ship.transform.position = new Vector3(0f, LevelScene.PlayHeight, 0f);
		LevelScene.Trigger(ship, 2f);
		ship.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
		Art.Audio(ship);

		ship.AddComponent<Player_Movement>().shipParticleSystem = LevelScene.Particles("ShipParticles", ship);

		Player_Firing firing = ship.AddComponent<Player_Firing>();
		firing.muzzleFlash = Art.Visual("MuzzleFlash", ship);
		firing.muzzleFlash.SetActive(false);
		firing.firingSound = Art.Clip("PlayerShot", 0.3f);

		Player_Collision collision = ship.AddComponent<Player_Collision>();
		// Both explosion prefabs come from lambdas given to Engine.Prefab. The first carries a
		// disabled ParticleEmitter and a Player_Explosion. The final one is an Effect with one
		// sub-emitter.
		collision.ExplosionParticlePrefab = Engine.Prefab(() => {
			GameObject explosion = Art.Visual("ShipExplosion");
			explosion.AddComponent<ParticleEmitter>().enabled = false;
			explosion.AddComponent<Player_Explosion>();
			return explosion;
		});
		collision.FinalExplosionPrefab = Engine.Prefab(() => LevelScene.Effect("ShipFinalExplosion", null, 1).gameObject);
		collision.initialExplosion = Art.Clip("ShipHit", 1f);
		collision.explosionSound = Art.Clip("ShipFalling", 1.5f);
		collision.shipExplosion = Art.Clip("ShipExplosion", 2f);

		// The fury particles form a separate root object, inactive at the start. Only
		// Player_Effects holds a reference to them.
		Generic_Particle_System fury = LevelScene.Effect("FuryParticles", null, 1);
		fury.gameObject.SetActive(false);
		ship.AddComponent<Player_Effects>().furyParticleSys = fury;

		// The trailer is its own root object, and nothing here links it to the ship.
		Art.Visual("PlayerTrailer").AddComponent<Player_Trailer>();
		return ship;
	}
}
