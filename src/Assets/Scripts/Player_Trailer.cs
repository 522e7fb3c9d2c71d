using UnityEngine;

public class Player_Trailer : MonoBehaviour 
{
	private GameObject playerShip;
	private Transform playerTranform;
	private Transform thisTransform;
	private GameTime gameTime;
	
	// Use this for initialization
	private void Start () 
	{
		playerShip = GameObject.FindGameObjectWithTag("PlayerShip");
		playerTranform = playerShip.transform;
		thisTransform = transform;
		gameTime = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>().GetGameTime();
	}
	
	// Update is called once per frame
	private void Update () 
	{
		//If the game object no longer exists, return
		if(playerShip == null || !playerShip.activeSelf)
		{
			return;
		}
		
		// Follows the ship's position but spins on its own, 50 degrees per second of player time
		// about the left axis.
		thisTransform.position = playerTranform.position;
		
		RotateTransform();
	}
	
	private void RotateTransform()
	{
		thisTransform.Rotate(Vector3.left * 50 * gameTime.GetPlayerDeltaTime());
	}
}
