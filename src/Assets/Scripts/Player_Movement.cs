/*
 * Moves the player ship across the world X/Z plane from the two cInput movement axes, scaled by
 * the player's movement speed and the game time's player delta. Input is read only while movement
 * is enabled, the ship is not destroyed and the game is not paused. Start caches the game
 * manager's time and attributes and starts a coroutine that copies the level bounds once they are
 * set; until then all four bounds are zero. Each frame the GUI camera tilts slightly with the
 * input and eases back without it, outward steps past a bound are cancelled, and the ship turns to
 * face its step while its thruster particles toggle with input.
 */
using UnityEngine;
using System.Collections;

public class Player_Movement : MonoBehaviour 
{
	private Game_Manager gameManager;
	private GameTime gameTime;
	private Transform thisTransform;
	private Player_Attributes attributes;
	/// <summary>
	/// Movement stays off until EnableMovement(true) is called.
	/// </summary>
	private bool isEnabled = false;
	private bool isDestroyed = false;
	/// <summary>
	/// Records whether the particles were last told to play, so Play and Stop are called only on a
	/// change.
	/// </summary>
	private bool isShowingParticles = false;
	/// <summary>
	/// The ship can sit slightly past these values, because clamping only cancels steps that would
	/// go further out.
	/// </summary>
	private float leftBound;
	private float rightBound;
	private float upperBound;
	private float lowerBound;
	
	public ParticleSystem shipParticleSystem;
	
	private Transform guiCameraTransform;
	
    // Use this for initialization
    private void Start () 
	{
		thisTransform = transform;
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>();
		gameTime = gameManager.GetGameTime();
		attributes = gameManager.GetPlayerAttributes();
		
		StartCoroutine(SetBounds());
		// Stopped here so the particle state matches isShowingParticles, which starts false.
		shipParticleSystem.Stop();
		
		guiCameraTransform = GameObject.FindGameObjectWithTag("InGameGUI").GetComponentInChildren<Camera>().transform;
    }
	
	// Update is called once per frame
	private void Update() 
	{
		//Make sure the user can move
		if(!isEnabled || isDestroyed)
		{
			return;
		}
		
		// While paused, all input is skipped, including the GUI camera easing.
		if(gameTime.IsPaused())
		{
			return;
		}
		
		bool move = false;
		float xAxis = 0.0f;
		float yAxis = 0.0f;
		float zAxis = 0.0f;
		float movementSpeed = attributes.GetMovementSpeed();
		
		// Each axis step is speed × player delta × axis value; for example, speed 10, delta 0.02
		// and full input 1 give 0.2 units this frame.
		if(cInput.GetAxis("VerticalMovement") != 0)
		{
			zAxis = movementSpeed * gameTime.GetPlayerDeltaTime() * cInput.GetAxis("VerticalMovement");
			
			move = true;
		}
		
		if(cInput.GetAxis("HorizontalMovement") != 0)
		{
			xAxis = movementSpeed * gameTime.GetPlayerDeltaTime() * cInput.GetAxis("HorizontalMovement");
			
			move = true;
		}
		
		// This runs before clamping, so the camera still tilts while the ship is held at a bound.
		ShiftGUICamera(xAxis, zAxis);
		
		if(move)
		{
			// A bound cancels only movement further outward; for example, below lowerBound a
			// negative z step becomes 0, while a positive step still moves the ship back in.
			if(thisTransform.position.z < lowerBound)
			{
				if(zAxis < 0)
				{
					zAxis = 0.0f;
				}
			}
		
			if(thisTransform.position.z > upperBound)
			{
				if(zAxis > 0)
				{
					zAxis = 0.0f;
				}
			}
			
			if(thisTransform.position.x < leftBound)
			{
				if(xAxis < 0)
				{
					xAxis = 0.0f;
				}
			}
		
			if(thisTransform.position.x > rightBound)
			{
				if(xAxis > 0)
				{
					xAxis = 0.0f;
				}
			}
					
		
			// The step is in world space, so it does not depend on the ship's facing, which
			// RotatePlayer changes right after.
			thisTransform.Translate(new Vector3(xAxis, yAxis, zAxis), Space.World);
			
			RotatePlayer(xAxis, zAxis);
			
			// The particles play whenever there is input, even if clamping reduced every step to
			// zero.
			ShowShipParticles(true);
		}
		else
		{
			ShowShipParticles(false);
		}
	}
	
	/// <summary>
	/// Turns the ship to look along its step (x, 0, z). When both steps are zero, for example when
	/// clamped at a corner, the ship keeps its facing instead of calling LookRotation on a zero
	/// vector.
	/// </summary>
	private void RotatePlayer(float xAxis, float zAxis)
	{
		if(xAxis == 0 && zAxis == 0)
		{
			return;
		}
		
		if(xAxis == thisTransform.rotation.eulerAngles.x)
		{
			if(zAxis == thisTransform.rotation.eulerAngles.z)
			{
				return;
			}
		}
		
		Quaternion rotation = Quaternion.LookRotation(new Vector3(xAxis, 0, zAxis));
		
		
		thisTransform.rotation = rotation;
	}
	
	public void EnableMovement(bool boolean)
	{
		isEnabled = boolean;
	}
	
	/// <summary>
	/// Polls once per frame until the level bounds report being set, then copies all four values.
	/// It yields before the first check, so the bounds are never read in the same frame as Start.
	/// </summary>
	private IEnumerator SetBounds()
	{
		do
		{
			yield return null;
		}
		while(!gameManager.GetLevelBounds().IsBoundsSet());
		
		leftBound = gameManager.GetLevelBounds().leftBound;
		rightBound = gameManager.GetLevelBounds().rightBound;
		upperBound = gameManager.GetLevelBounds().upperBound;
		lowerBound = gameManager.GetLevelBounds().lowerBound;
	}
	
	public void SetDestroyed(bool thisBool)
	{
		isDestroyed = thisBool;
	}
	
	private void ShowShipParticles(bool thisBool)
	{
		if (isShowingParticles == thisBool)
		{
			return;
		}
		else 
		{	
			if (thisBool)
			{
				shipParticleSystem.Play();
				isShowingParticles = true;
			}
			else
			{
				shipParticleSystem.Stop();
				isShowingParticles = false;
			}
		}		
	}
	
	/// <summary>
	/// Tilts the GUI camera by small relative rotations. Yaw follows the horizontal step and pitch
	/// follows the negated vertical step, each kept within maxAngleDisplacement (2 degrees) of
	/// zero. Because euler angles wrap, that means the bands 0–2 and 358–360.
	/// </summary>
	private void ShiftGUICamera(float xPos, float zPos)
	{	
		zPos *= -1;
		
		float xAngle = 0.0f;
		float yAngle = 0.0f;
		float zAngle = 0.0f;
		
		float maxAngleDisplacement = 2.0f;
		float angleReturnSpeed = 0.1f;
		
		float xCameraAngle = guiCameraTransform.rotation.eulerAngles.x;
		float yCameraAngle = guiCameraTransform.rotation.eulerAngles.y;
		float zCameraAngle = guiCameraTransform.rotation.eulerAngles.z;

		
		// With no horizontal step, yaw eases back toward zero by 0.01 degree per frame (0.05 × 0.1
		// × 2) from either side of the wrap; this rate is not time-scaled.
		if(xPos == 0)
		{
			if(yCameraAngle <= maxAngleDisplacement && yCameraAngle >= 0.1f)
			{
				yAngle = -0.05f * angleReturnSpeed * 2;
			}
			else if(yCameraAngle >= (360 - maxAngleDisplacement) && yCameraAngle <= 359.9f)
			{
				yAngle = 0.05f * angleReturnSpeed * 2;
			}
		}
		else 
		{
			// A step applies only if it keeps yaw inside the band; for example, yaw 1.9 plus step
			// 0.2 gives 2.1, so no yaw is added. When a step does apply, the rotation is a tenth
			// of the step.
			if(yCameraAngle + xPos <= maxAngleDisplacement || yCameraAngle + xPos >= 360 - maxAngleDisplacement)
			{
				yAngle = xPos * angleReturnSpeed;
			}
		}

		if(zPos == 0)
		{
			if(xCameraAngle <= maxAngleDisplacement && xCameraAngle >= 0.1f)
			{
				xAngle = -0.05f * angleReturnSpeed * 2;
			}
			else if(xCameraAngle >= (360 - maxAngleDisplacement) && xCameraAngle <= 359.9f)
			{
				xAngle = 0.05f * angleReturnSpeed * 2;
			}
		}
		else 
		{
			if(xCameraAngle + zPos <= maxAngleDisplacement || xCameraAngle + zPos >= 360 - maxAngleDisplacement)
			{
				xAngle = zPos * angleReturnSpeed;
			}
		}
		
		// Roll is never driven by input; it only eases back toward zero, using a tighter 0.005
		// threshold.
		if(zCameraAngle < maxAngleDisplacement && zCameraAngle > 0.005f)
		{
			zAngle = -0.05f * angleReturnSpeed * 2;
		}
		else if(zCameraAngle > (360 - maxAngleDisplacement) && zCameraAngle < 359.995f)
		{
			zAngle = 0.05f * angleReturnSpeed * 2;
		}
		
		
		// If pitch has left the band, the camera is rotated back by the whole current angle, which
		// overrides the easing value set above.
		if(xCameraAngle > maxAngleDisplacement && xCameraAngle < (360 - maxAngleDisplacement))
		{
			xAngle = xCameraAngle * -1;
		}
		
		
		if(yCameraAngle > maxAngleDisplacement && yCameraAngle < (360 - maxAngleDisplacement))
		{
			yAngle = yCameraAngle * -1;
		}
		
		
		
		// Rotate applies these as a change in the camera's local space, not as absolute angles.
		guiCameraTransform.Rotate(new Vector3(xAngle, yAngle, zAngle));
	}
}
