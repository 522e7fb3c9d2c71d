/*
 * Deactivates its object two seconds after either notify method is called; both methods only set
 * the hide time.
 */
using UnityEngine;

public class Upgrade_Notification_Behavior : MonoBehaviour {

	private float hideTime;
	
	void Update () {
		if(Time.time >= hideTime){
			gameObject.SetActive(false);
		}
	}
	
	public void RunNotifyUpgrade(){
		hideTime = Time.time + 2f;
	}
	
	public void RunShotNotifyUpgrade(){
		hideTime = Time.time + 2f;
	}
}
