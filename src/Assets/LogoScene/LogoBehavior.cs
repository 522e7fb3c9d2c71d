/*
 * Runs the logo intro as a chain of stages, each switched on by a flag that Update checks every
 * frame: a move along movePath, a 1.5 second pause, a bounce along bouncePath, a drag to a random
 * point, then a screen swap that sets isFinished so the next frame loads the title screen. Each
 * stage clears its own flag and raises the next, directly or through a coroutine. Any key press
 * loads the title screen at once from any stage, and every sound effect is scaled by the FX volume
 * read in Start.
 */
using UnityEngine;
using System.Collections;

public class LogoBehavior : MonoBehaviour {

    public Transform[] movePath;
    public Transform[] bouncePath;
    public GameObject testScreen;
    public GameObject c64Screen;
    public GameObject blackScreen;
    public GameObject thisLight;
    public GameObject thisMesh;

    Vector3[] dragPath;

    float bouncePercentage;
    float movePercentage;
    float dragPercentage;

    float panSpeed = 0.35f;

    bool isMoving = true;
    bool isBouncing;
    bool isDragging;
    bool isFinished;

    string nextSceneName = "TitleScreen";

    public AudioClip zoomInSound;
    bool isZoomInSoundPlayed;

    public AudioClip snapSound;

    public AudioClip bounceSound;
    float nextBounceSound;

    public AudioClip dragSound;
    bool isDragSoundPlayed;
    
    float fxVolume;

    void Start () {
        fxVolume = PlayerPrefs.GetFloat("FxVolume");
    }


    void Update () {

        if ( Input.anyKeyDown ) {
            LoadNextLevel();
        }

        if ( isMoving ) {
            InitialMove();
        }

        if ( isBouncing ) {
            BounceAround();
        }

        if ( isDragging ) {
            DragAround();
        }

        if ( isFinished ) {
            LoadNextLevel();
        }        

    }


    void InitialMove () {
        if ( movePercentage < 1f ) {
            // At panSpeed 0.35 per second the path takes about 2.9 seconds (1 / 0.35).
            movePercentage += panSpeed * Time.deltaTime;
            iTween.PutOnPath( gameObject, movePath, movePercentage);
        }

        else {
            // Clearing isMoving here keeps this else branch from running again, so EnableBounce
            // starts once; nothing moves during its 1.5 second delay.
            isMoving = false;
            StartCoroutine ( EnableBounce( 1.5f ) );
        }

        if ( !isZoomInSoundPlayed ) {
            audio.PlayOneShot( zoomInSound, 0.35f * fxVolume);
            isZoomInSoundPlayed = true;
        }

    }

    void BounceAround () {
        // Advancing at 2 per second makes the bounce last about half a second, with a fresh random
        // rotation every frame.
        bouncePercentage += 2f * Time.deltaTime;
        iTween.PutOnPath ( gameObject, bouncePath, bouncePercentage );

        transform.rotation = WillUtils.GetRandomRotation();

        if ( nextBounceSound < Time.time ) {
            audio.PlayOneShot ( bounceSound, 0.25f * fxVolume);
            // The next bounce sound is due 0.05 to 0.15 seconds later, so the clicks come at an
            // uneven rate.
            nextBounceSound = Time.time + Random.Range ( 0.05f, 0.15f );
        }

        if ( bouncePercentage >= 1f ) {

            isBouncing = false;
            isDragging = true;
        }

    }

    void DragAround () {
        if ( dragPath == null) { SetupDragPath (); }

        dragPercentage += 0.45f * Time.deltaTime;
        iTween.PutOnPath ( gameObject, dragPath, dragPercentage );

        float minRotationFactor = 0.98f;
        float maxRotationFactor = 1.05f;

        // Each Euler angle is scaled by 0.98 to 1.05 every frame, so the jitter compounds: 100
        // degrees can become 98 to 105 in one frame, while an angle of 0 stays 0.
        float randomx = transform.rotation.eulerAngles.x * Random.Range (minRotationFactor,maxRotationFactor);
        float randomy = transform.rotation.eulerAngles.y * Random.Range (minRotationFactor,maxRotationFactor);
        float randomz = transform.rotation.eulerAngles.z * Random.Range (minRotationFactor,maxRotationFactor);

        Quaternion newQuaternion = new Quaternion();
        newQuaternion.eulerAngles = new Vector3 ( randomx, randomy, randomz );
        transform.rotation = newQuaternion;

        if ( dragPercentage >= 1f ) {
            isDragging = false;
            StartCoroutine ( ShowSreensAndExit () );
        }

    }

    void SetupDragPath () {
        float randomVectors = 5.0f;
        Vector3 startVector = bouncePath[bouncePath.Length - 1 ].position;
        // The path is built once, on the first drag frame, from the last bounce point to a world
        // point in the box from (0,0,0) to (5,5,5).
        float randomX = Random.Range( 0f,  randomVectors );
        float randomY = Random.Range( 0f,  randomVectors );
        float randomZ = Random.Range( 0f,  randomVectors ); 
        Vector3 endVector = new Vector3 ( randomX, randomY, randomZ );

        dragPath = new Vector3[2];
        dragPath[0] = startVector;
        dragPath[1] = endVector;

        if ( !isDragSoundPlayed ) {
            audio.PlayOneShot( dragSound, 0.2f * fxVolume);
            isDragSoundPlayed = true;
        }

    }

    IEnumerator EnableBounce ( float delayTime ) {

        yield return new WaitForSeconds ( delayTime );

        isMoving = false;
        isBouncing = true;

    }

    IEnumerator ShowSreensAndExit () {

        thisLight.SetActive ( false );
        thisMesh.renderer.enabled = false;
        testScreen.SetActive( true );

        // The test screen shows for 0.1 seconds before the black screen covers it.
        yield return new WaitForSeconds ( 0.1f );

        blackScreen.SetActive ( true );
        isFinished = true;

    }

    void LoadNextLevel () {
        Application.LoadLevel ( nextSceneName );
    }


}
