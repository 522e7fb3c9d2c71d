/*
 * Keeps game-wide clocks that can be slowed or stopped apart from Unity's own time. Three
 * modifiers scale Time.deltaTime for enemies, for the player and for everything else. Enemy time
 * and other time add up into clocks each frame, while player time is only offered as a scaled
 * delta. Pausing saves the three modifiers and sets them to zero, and unpausing restores them.
 */
using UnityEngine;

public class GameTime : MonoBehaviour {
	private float gameTime;
	private float enemyTime;
	private float enemyTimeModifier = 1f;
	private float playerTimeModifier = 1f;
	private float otherTimeModifier = 1f;
	
	private bool isPaused = false;
	
	private float[] savedModifiers;

	// Use this for initialization
	void Start () {
		// Both clocks start at the scene time when this component starts.
		gameTime = Time.time;
		enemyTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		gameTime += Time.deltaTime * otherTimeModifier;
		// Example: at 60 frames per second with an enemy modifier of 0.5, enemy time gains about
		// 0.0083 per frame.
		enemyTime += Time.deltaTime * enemyTimeModifier;
	}
	
	public void SetEnemyDeltaModifier(float thisModifier) {
		enemyTimeModifier = thisModifier;
	}
	
	public float GetEnemyDeltaTime() {
		return Time.deltaTime * enemyTimeModifier;
	}
	
	public float GetEnemyTime() {
		return enemyTime;
	}
	
	public float GetEnemyTimeModifier() {
		return enemyTimeModifier;
	}
	
	public float GetPlayerTimeModifier() {
		return playerTimeModifier;
	}
	
	public float GetPlayerDeltaTime() {
		return Time.deltaTime * playerTimeModifier;
	}
	
	public void SetPlayerTimeModifier(float thisModifier) {
		playerTimeModifier = thisModifier;
	}
	
	public float GetDeltaTime() {
		return Time.deltaTime * otherTimeModifier;
	}
	
	public float GetTime() {
		return gameTime;
	}
	
	
	public void SetPaused(bool thisBool) {
		
		if(thisBool) {
			isPaused = true;
			savedModifiers = new float[3];
			savedModifiers[0] = enemyTimeModifier;
			savedModifiers[1] = playerTimeModifier;
			savedModifiers[2] = otherTimeModifier;
			enemyTimeModifier = 0;
			playerTimeModifier = 0;
			otherTimeModifier = 0;
		} else {
			isPaused = false;
			
			if(savedModifiers != null) {
				enemyTimeModifier = savedModifiers[0];
				playerTimeModifier = savedModifiers[1];
				otherTimeModifier = savedModifiers[2];
			} else {
				enemyTimeModifier = 1f;
				playerTimeModifier = 1f;
				otherTimeModifier = 1f;
			}
			
			
		}
		
	}
	
	public bool IsPaused() {
		return isPaused;
	}
}
