/*
 * Spins the bomb's mesh child on two axes each frame using the enemy time step from the game
 * manager's GameTime. The collision script hides or shows that mesh through
 * SetBombObjectRendererEnabled while the explosion plays.
 */
using UnityEngine;

public class Bomb_Behavior : MonoBehaviour {

	private GameTime gameTime;
	private Transform bombTransform;
	private Transform playerShip;
	public GameObject bombMeshObject;

	private float rotationSpeed1 = 200f;
	private float rotationSpeed2 = 500f;

	// Use this for initialization
	void Start () {
		// Both lookups run once at Start and need objects tagged PlayerShip and GameManager to
		// exist in the scene.
		playerShip = GameObject.FindGameObjectWithTag("PlayerShip").
			GetComponent<Transform>();
		
		gameTime = GameObject.FindGameObjectWithTag("GameManager").
			GetComponent<Game_Manager>().GetGameTime();

		bombTransform = bombMeshObject.transform;
	}
	
	// Update is called once per frame
	void Update () {
		SpinBomb();

		if(playerShip == null){
			return;
		}
	}

	private void SpinBomb(){
		// Scaled by enemy delta time, so each second of enemy time turns the mesh 200 degrees
		// around up and 500 degrees around left.
		bombTransform.Rotate(Vector3.up * gameTime.GetEnemyDeltaTime() * rotationSpeed1 +
		                     Vector3.left * gameTime.GetEnemyDeltaTime() * rotationSpeed2);
	}

	public void SetRadius(float newRadius){
	}

	public void SetBombObjectRendererEnabled(bool thisBool){
		bombMeshObject.renderer.enabled = thisBool;
	}
}
