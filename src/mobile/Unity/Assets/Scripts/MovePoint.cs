/*
 * Marks this object in the editor with a small magenta wire sphere.
 */
using UnityEngine;

public class MovePoint : MonoBehaviour {
	private void OnDrawGizmos(){
		Gizmos.color = Color.magenta;
		Gizmos.DrawWireSphere(this.transform.position, 0.25f);
	}
}
