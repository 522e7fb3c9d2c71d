using UnityEngine;

/// <summary>
/// Each subclass clears isRushingPlayer in its own HandleRushing.
/// </summary>
public abstract class Enemy_Behavior : MonoBehaviour {

	protected bool isRushingPlayer = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public abstract void SpawnProcess();

	public abstract void RushPlayer();

	protected abstract bool HandleRushing();
}
