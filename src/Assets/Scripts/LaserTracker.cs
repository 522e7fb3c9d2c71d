/*
 * Draws a red Vectrosity line from the player to this object while tracking is on. Start creates
 * the two-point line, and Update rewrites both points and redraws it every frame while tracking.
 * StartTracking and StopTracking switch the line's visibility along with the tracking flag.
 */
using UnityEngine;
using Vectrosity;

public class LaserTracker : MonoBehaviour 
{
	public Material lineMaterial;
	
	private float outlineWidth = 10;
	private VectorLine trackingLine;
	
	private Transform playerTransform;
	private Transform thisTransform;
	
	private bool isTracking;
	
	void Start () 
	{
		thisTransform = this.transform;
		playerTransform = GameObject.FindGameObjectWithTag("PlayerShip").GetComponent<Transform>();
		
		InitializeTrackingLine();
	}
	
	void Update () 
	{
		if (!isTracking)
			return;
			
		DrawTargetingVector();
	}
	
	private void DrawTargetingVector () 
	{
		if (playerTransform == null)
			return;
			
		trackingLine.points3[0] = playerTransform.position;
		trackingLine.points3[1] = thisTransform.position;
		trackingLine.Draw();
	}
	
	private void InitializeTrackingLine()
	{
		float[] widths = {outlineWidth};
		// These starting points only give the line its two entries; DrawTargetingVector overwrites
		// them on the first tracked frame.
		Vector3[] points = {new Vector3(-1000, -1000, -1000), new Vector3(-1001, -1001, -1001)};
		trackingLine = VectorLine.SetLine(Color.red, points); // Creates a red line
		
		trackingLine.SetWidths(widths);
		trackingLine.material = lineMaterial;
	}
	
	public void StartTracking()
	{
		isTracking = true;
		trackingLine.active = true;
	}
	
	public void StopTracking()
	{
		isTracking = false;
		trackingLine.active = false;
	}
}
