using UnityEngine;

/*
    Logo_Behavior moves the logo forward along the camera's facing. It speeds up after
    a while or once it is far enough away, moves faster while any key is held, and
    hides itself once it has travelled out of view.
*/
public class Logo_Behavior : MonoBehaviour {

    public Transform cameraTransform;
    float movementSpeed = 2f;
    float startTime;
    float speedUpTime = 12f;

    void Start () {
        startTime = Time.time;
    }

    void Update () {

        // After 12 s, or past z = 50, the speed grows by 20 units per second every second, with no
        // cap.
        if ( Time.time > startTime + speedUpTime || transform.position.z > 50f ) {
            movementSpeed += 20f * Time.deltaTime;
        }

        // The object is hidden once it passes z = 100.
        if ( transform.position.z > 100f ) {
            gameObject.SetActive ( false );
        }

        // Copying the camera's rotation makes the local-forward Translate move along the camera's
        // facing.
        transform.rotation = cameraTransform.rotation;

        // Any held key moves the logo five times faster.
        if ( Input.anyKey ) {
            transform.Translate( Vector3.forward * movementSpeed * 5f * Time.deltaTime );
        }

        else {
            transform.Translate( Vector3.forward * movementSpeed * Time.deltaTime );
        }
    }
}
