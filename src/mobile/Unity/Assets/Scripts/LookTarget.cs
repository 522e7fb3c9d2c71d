/*
 * Marks this object in the editor with a small solid cyan sphere.
 */
using UnityEngine;

public class LookTarget : MonoBehaviour {
	
	
	private void OnDrawGizmos(){
	Gizmos.color = Color.cyan;
	Gizmos.DrawSphere(this.transform.position, 0.25f);
	}
}
