/*
 * Shows "WAVE" and the given number on its child text mesh, then deactivates its object two
 * seconds later.
 */
using UnityEngine;

public class WaveNotification : MonoBehaviour {

	private float hideTime;
	
	void Update () {
		if(Time.time >= hideTime){
			gameObject.SetActive(false);
		}
	}
	
	public void DisplayWave(int wave){
		GetComponentInChildren<TextMesh>().text = "WAVE " + wave;
		hideTime = Time.time + 2f;
	}
}
