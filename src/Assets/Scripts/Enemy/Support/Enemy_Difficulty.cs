using UnityEngine;

public abstract class Enemy_Difficulty : MonoBehaviour {
	protected int difficultyLevel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public int GetDifficultyLevel(){
		return difficultyLevel;
	}

	/// <summary>
	/// Implementations must store the level even without a matching row, because GetAdjustedScore
	/// reads it for scoring.
	/// </summary>
	public abstract void SetDifficultyLevel(int difficultyLevel);
}
