/*
 * Each frame, sets the named clip on the first Animation found on this object or its children to
 * play at the game time's enemy time modifier.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class CheckAnimationSpeed : MonoBehaviour 
{
	public string animationName;
	
	private GameTime gameTime;
	private Animation thisAnimation;
	
	// Use this for initialization
	private void Start () 
	{
		gameTime = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>().GetGameTime();
		thisAnimation = gameObject.GetComponentInChildren<Animation>();
	}
	
	// Update is called once per frame
	private void Update () 
	{
		UpdateAnimationSpeed();
	}
	
	private void UpdateAnimationSpeed()
	{
		if(thisAnimation == null)
		{
			return;
		}
		
		// The speed is written only when it differs, so it follows the modifier within one frame
		// of a change.
		if(thisAnimation[animationName].speed != gameTime.GetEnemyTimeModifier())
		{
			thisAnimation[animationName].speed = gameTime.GetEnemyTimeModifier();
		}
	}
}
