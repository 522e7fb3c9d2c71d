/*
 * Keeps this object at the player ship's position every frame, and deactivates and destroys it
 * once the ship is gone or inactive.
 */
using UnityEngine;

public class Player_Explosion : MonoBehaviour {

    Transform parentObject;
    Transform thisTransform;

    void Start () {
        thisTransform = transform;
        parentObject = GameObject.FindGameObjectWithTag("PlayerShip").GetComponent<Transform>();
    }

    void Update () {
        if ( parentObject == null || !parentObject.gameObject.activeSelf) {
            gameObject.SetActive(false);
            Destroy ( gameObject );
            return;
        }

        thisTransform.position = parentObject.position;
    }

}
