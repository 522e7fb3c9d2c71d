/*
 * Tests the player ship through scripted Play.Run input and through hand-stepped frames from
 * LevelTest. It covers movement limits, shot counting with keys and mouse, fire-rate and
 * multi-shot upgrades as the score rises, and each power-up's effects and how long they last.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The player ship: moving, firing, the weapon upgrades by score and the power-ups.
public class PlayerTests : LevelTest {

	[Fact]
	public void ShipMovesWithTheMovementKeysAndIsHeldAtTheLevelBounds() {
		// Holding D for 0.5 s and then W for 0.5 s leaves the ship 13–16 units out on both x and
		// z, still at play height.
		Play.Run("City", "--seconds", "1", "hold:D@0-0.5", "hold:W@0.5-1");
		Vector3 position = Ship.transform.position;
		Assert.InRange(position.x, 13f, 16f);
		Assert.InRange(position.z, 13f, 16f);
		Assert.Equal(LevelScene.PlayHeight, position.y);

		Load("City");
		Attributes.SetInvincible(true);
		Run(0.1f);
		// Starting at -110 on both axes, a one-second diagonal hold stops at about -121, held by
		// the bounds rather than by the hold time.
		Ship.transform.position = new Vector3(-110f, LevelScene.PlayHeight, -110f);
		Engine.Press("A");
		Hold("S", 1f);
		Engine.Release("A");
		Assert.InRange(Ship.transform.position.x, -122f, -120f);
		Assert.InRange(Ship.transform.position.z, -122f, -120f);
		// Half a second of D from the bound moves the ship back 14–18 units.
		Hold("D", 0.5f);
		Assert.InRange(Ship.transform.position.x, -107f, -104f);
	}

	[Fact]
	public void FiringWithTheKeysAndTheMouseCountsShotsAndMisses() {
		Play.Run("City", "--seconds", "3", "hold:RightArrow@0-1");
		Assert.Equal(3, Manager.GetShotsFired());
		// Every shot fired is counted as either a miss or a kill.
		Assert.Equal(3, Manager.GetShotsMissed() + Manager.GetTotalKills());

		// A mouse at 1200,360 aims along +x: half a second gives two shots, both ahead on x and
		// within 1 of z = 0.
		Play.Run("City", "--seconds", "0.5", "mouse:1200,360@0", "hold:Mouse0@0-0.5");
		Assert.Equal(2, Manager.GetShotsFired());
		GameObject[] shots = Pools.GetProjectilePool().GetAllActiveObjects();
		Assert.Equal(2, shots.Length);
		Assert.All(shots, shot => Assert.True(shot.transform.position.x > 2f && Mathf.Abs(shot.transform.position.z) < 1f));

		// the mouse honours the firing effect setting and keeps the shots' narrow pitch
		Load("City");
		// With the firing effect off, the muzzle flash never shows, and the ship's pitch stays
		// within 5% of 1 while firing.
		Ship.GetComponent<Player_Firing>().isFiringEffect = false;
		Engine.SetMouse(1200f, 360f);
		Engine.Press("Mouse0");
		for (int i = 0; i < 30; i++) {
			Engine.Step(Frame);
			Assert.False(Find("MuzzleFlash").activeSelf);
			Assert.InRange(Ship.audio.pitch, 0.95f, 1.05f);
		}
		Assert.Equal(3, Manager.GetShotsFired());
	}

	[Fact]
	public void WeaponsUpgradeWithTheScore() {
		Load("City");
		Attributes.SetInvincible(true);
		Run(0.1f);
		// The fire rate starts at 0.4 and drops to 0.3 once the score reaches 1500.
		Assert.Equal(0.4f, Attributes.GetFireRate());
		Manager.score = 1500;
		Run(0.1f);
		Assert.Equal(0.3f, Attributes.GetFireRate());
		Assert.True(Find("UpgradeNotification").activeSelf);
		string[] notifications = { "DualShotNotification", "TriShotNotification", "QuadShotNotification" };
		// Scores of 10000, 40000 and 100000 raise the projectile setting to 1, 2 and 3. A 0.1 s
		// hold then fires setting + 1 shots: 2, 3 and 4.
		long[] scores = { 10000, 40000, 100000 };
		for (int i = 0; i < 3; i++) {
			Manager.score = scores[i];
			Run(0.1f);
			Assert.Equal(i + 1, Attributes.GetProjectileSetting());
			Assert.True(Find(notifications[i]).activeSelf);
			int fired = Manager.GetShotsFired();
			Hold("UpArrow", 0.1f);
			Assert.Equal(i + 2, Manager.GetShotsFired() - fired);
			Run(0.5f);
		}
		Run(2.5f);
		Assert.False(Find("UpgradeNotification").activeSelf);
	}

	[Theory]
	[InlineData(0, "SLOTH FURY")]
	[InlineData(1, "RAPID FIRE")]
	[InlineData(2, "SLOW DOWN")]
	[InlineData(3, "FREEZE")]
	[InlineData(4, "SLOTH BOMB")]
	public void EachPowerUpTakesEffectWhenPickedUp(int type, string label) {
		Load("City");
		Run(0.1f);
		// The type indexes the pool's power-up kinds, matching the labels in the InlineData.
		GameObject powerUp = Pools.GetPowerUpPool().requestObject(type);
		powerUp.SetActive(true);
		powerUp.GetComponent<PowerupBehavior>().PlacePowerUp(Ship.transform.position + new Vector3(5f, 0f, 0f));
		float[] steps = Steps(powerUp, 2); // it closes on the ship at one speed
		// Equal steps to three decimals show the power-up closes on the ship at a constant speed.
		Assert.Equal(steps[1], steps[0], 3);
		Run(0.5f);
		Assert.Equal(label, Text("PowerUpLabel"));
		Assert.Equal(type != 4, Find("PowerUpNotification").activeSelf);
		// Enemy time scale per type: unchanged for fury and rapid fire, halved for slow down,
		// stopped for freeze and bomb.
		float[] enemyTime = { 1f, 1f, 0.5f, 0f, 0f };
		Assert.Equal(enemyTime[type], Clock.GetEnemyTimeModifier());
		Assert.Equal(type == 0, Attributes.IsInvincible());
		Assert.Equal(type == 0, Find("FuryParticles").activeSelf);
		Assert.Equal(type == 1, Attributes.GetFireRate() == 0.035f);
		if (type == 2 || type == 3) Assert.True(GameObject.FindWithTag("MusicPlayer").audio.pitch < 1f);
		// The bomb wears off within 3 s and the others within 10 s. After that every effect is
		// undone and the power-up is inactive.
		Run(type == 4 ? 3f : 10f);
		Assert.Equal(1f, Clock.GetEnemyTimeModifier());
		Assert.False(Attributes.IsInvincible());
		Assert.NotEqual(0.035f, Attributes.GetFireRate());
		Assert.False(powerUp.activeSelf);
	}
}
