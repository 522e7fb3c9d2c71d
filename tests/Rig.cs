using UnityEngine;

// The few objects the game's scripts look up, wired as the inspector wires them.
public static class Rig {

	// A GameManager-tagged object (Game_Manager, GameTime, Player_Attributes) and the player ship at the origin.
	public static Game_Manager GameManager(){
		GameObject ship = new GameObject("PlayerShip");
		ship.tag = "PlayerShip";
		// The ship's scripts are added but disabled so they don't run in the test.
		ship.AddComponent<Player_Movement>().enabled = false;
		ship.AddComponent<Player_Firing>().enabled = false;
		GameObject manager = new GameObject("GameManager");
		manager.tag = "GameManager";
		Game_Manager gameManager = manager.AddComponent<Game_Manager>();
		gameManager.playerShip = ship;
		// GameTime sits on the manager object and is also wired as a field, as the inspector does.
		gameManager.gameTime = manager.AddComponent<GameTime>();
		manager.AddComponent<Player_Attributes>();
		return gameManager;
	}

	/// <summary>
	/// Corners go in clockwise order from top left; each becomes its own object's transform.
	/// </summary>
	public static Level_Bounds Bounds(Vector3 topLeft, Vector3 topRight, Vector3 bottomRight, Vector3 bottomLeft){
		Level_Bounds bounds = new GameObject("LevelBounds").AddComponent<Level_Bounds>();
		bounds.topLeft = Corner(topLeft);
		bounds.topRight = Corner(topRight);
		bounds.bottomRight = Corner(bottomRight);
		bounds.bottomLeft = Corner(bottomLeft);
		return bounds;
	}

	static Transform Corner(Vector3 position){
		GameObject corner = new GameObject("Corner");
		corner.transform.position = position;
		return corner.transform;
	}
}
