/*
 * Shows a power-up label and countdown in the world at height 5, following the main camera's X/Z
 * position. DisplayPowerUp sets two game-time deadlines: the label hides after labelTime, and the
 * whole object deactivates after powerUpTime. Each frame, the counter shows the remaining seconds
 * to two decimals.
 */
using UnityEngine;

public class PowerupNotificationBehavior : MonoBehaviour 
{	
	public TextMesh labelText;
	public TextMesh counterText;

	private GameTime gameTime;
	private Camera mainCamera;
	private float powerUpDisableTime;
	private float labelDisableTime;
	
	// Use this for initialization
	private void Start () 
	{
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
	}

	/// <summary>
	/// Game time is fetched in Awake rather than Start, so DisplayPowerUp works when called right
	/// after the object is first activated.
	/// </summary>
	private void Awake()
	{
		gameTime = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>().GetGameTime();
	}
	
	// Update is called once per frame
	private void Update () 
	{		
		if(labelDisableTime < gameTime.GetTime())
		{
			labelText.renderer.enabled = false;
		}
		
		if(powerUpDisableTime < gameTime.GetTime())
		{
			gameObject.SetActive(false);
		}
		
		TrackCamera();
		UpdateCounterTime();
	}
	
	private void TrackCamera()
	{
		Vector3 cameraPosition = mainCamera.transform.position;
		transform.position = new Vector3(cameraPosition.x, 5, cameraPosition.z);
	}
	
	private void UpdateCounterTime()
	{
		// The value goes negative if the deadline passed before deactivation takes effect.
		float timeLeft = powerUpDisableTime - gameTime.GetTime();
		counterText.text = timeLeft.ToString("F2");
	}
	
	public void DisplayPowerUp(string label, float labelTime, float powerUpTime)
	{
		powerUpDisableTime = gameTime.GetTime() + powerUpTime;
		labelDisableTime = gameTime.GetTime() + labelTime;
		labelText.text = label;
		labelText.renderer.enabled = true;
		counterText.renderer.enabled = true;
	}
}
