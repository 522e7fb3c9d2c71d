using UnityEngine;

/// <summary>
/// Player projectiles that enter the shield are turned away, not destroyed.
/// </summary>
public class Shield_Collision : MonoBehaviour 
{
	//AUdiO
	public AudioClip shieldBounceSound;
	public float bounceVolume;
	
	private float nextAudioTime;

	/// <summary>
	/// The turn is this base times 1.5 to 1.75, which gives 150 to 175 degrees.
	/// </summary>
	private float bounceRotationBase = 100.0f; //define the rotation we are going to use to get the projectiles away from the shield

	private float alphaSpeed = 3.0f;
	private float alphaHeight = 35.0f;
	private float baseHeight = 100.0f;
	private float audioInterval = 0.1f;

	void Awake()
	{
	}
	
	void Update()
	{
		
	}

	void OnTriggerEnter (Collider thisCollider)
	{
		//kill projectiles
		if (thisCollider.gameObject.tag == "PlayerProjectile")
		{
			Default_Projectile thisProjectile = thisCollider.gameObject.GetComponent<Default_Projectile>();
			
			if (thisProjectile != null)
			{
				//rotate the projectile around the shield
				if (WillUtils.GetRandomBoolean())
				{
					thisProjectile.transform.Rotate(-Vector3.up * (bounceRotationBase * Random.Range(1.5f,1.75f)));
				}
				else
				{
					thisProjectile.transform.Rotate(-Vector3.down * (bounceRotationBase * Random.Range(1.5f,1.75f)));
				}

				// At most one bounce sound per 0.1 seconds of Time.time; hits in between stay
				// silent. Pitch varies between 0.95 and 1.05.
				if (Time.time > nextAudioTime)
				{		//limit the sound rate of hits with the shield.

					audio.pitch = Random.Range(0.95f,1.05f);
					audio.PlayOneShot(this.shieldBounceSound, this.bounceVolume);
					nextAudioTime = Time.time + audioInterval;
				}
			}
		}
		if (thisCollider.gameObject.tag == "PlayerShip")
		{
		}
	}
	
	void RotateShieldAlpha()
	{
		//basic sin wave for the transparency.. make it pretty
		float newTransparency = Mathf.Sin(Time.time*alphaSpeed)
			*alphaHeight + baseHeight;
		Color thisColor = renderer.material.GetColor("_TintColor");
		thisColor.a = newTransparency;
		
		renderer.material.SetColor("_TintColor", thisColor);
	}
}
