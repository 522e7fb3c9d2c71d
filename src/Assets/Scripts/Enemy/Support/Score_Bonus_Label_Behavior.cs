/*
 * Moves its object to the given point, then deactivates it once a second has passed since
 * ShowLabel.
 */
using UnityEngine;

public class Score_Bonus_Label_Behavior : MonoBehaviour {

	private float hideTime;
	
	void Update () {
		if(Time.time >= hideTime){
			gameObject.SetActive(false);
		}
	}
	
	public void ShowLabel(Vector3 position){
		transform.position = position;
		hideTime = Time.time + 1f;
	}
}
