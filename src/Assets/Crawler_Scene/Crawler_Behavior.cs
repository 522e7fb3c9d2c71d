using UnityEngine;
using System.Collections;

/*
    Crawler_Behavior is the controller for the intro text crawl. The crawl moves
    away from the camera at a steady speed, faster while OK is held.
    
    Pressing Pause, or letting the crawl travel far enough, fades out and
    loads the first level through the LoadNextLevel coroutine.
*/

public class Crawler_Behavior : MonoBehaviour {

    Vector3 startPosition;
    float crawlSpeed = 0.75f;

    string nextSceneName = "Scene1";

    public AudioClip[] sceneMusic;

    bool isFadedIn;
    public FadePlaneBehavior fadePlane;
    bool isLoadingLevel;

    void Start () {
        startPosition = transform.position;
        StartMusic();
    }

    /// <summary>
    /// The fade-in is started once, on the first frame.
    /// </summary>
    void Update () {

        if ( !isFadedIn ) {
            fadePlane.FadeIn(2f);
            isFadedIn = true;
        }

        // Holding OK moves the crawl five times faster: 0.75 * 5 = 3.75 units per second.
        if ( cInput.GetButton("OK")) {
            transform.position = transform.position + Vector3.forward * crawlSpeed * 5f * Time.deltaTime;
        }

        else {
            transform.position = transform.position + Vector3.forward * crawlSpeed * Time.deltaTime;
        }
        
        // isLoadingLevel keeps a held Pause from starting a new load coroutine every frame.
        if ( cInput.GetButton("Pause") && !isLoadingLevel ) {
            StartCoroutine( LoadNextLevel() );
        }

        CheckDistance();

    }

    void CheckDistance () {
        // At the base 0.75 units per second, 45 units takes 60 s. Holding OK the whole time cuts
        // that to 12 s.
        if ( Vector3.Distance (transform.position, startPosition ) > 45f && !isLoadingLevel ) {
            StartCoroutine ( LoadNextLevel() );
        }
    }

    IEnumerator LoadNextLevel () {

        isLoadingLevel = true;
        float fadetime = 2f;
        fadePlane.FadeOut(fadetime);

        yield return new WaitForSeconds(fadetime);

        // The music volume is restored only after the 2 s fade, so the halved volume lasts through
        // the fade.
        StopMusic();

        Application.LoadLevel ( nextSceneName );
    }

    /// <summary>
    /// Music is set to half the listener volume, e.g. 1.0 gives 0.5, and switched to this scene's
    /// tracks. With no MusicPlayer, nothing happens.
    /// </summary>
    void StartMusic () {
        // Look for music, if it doesn't exist then ignore, otherwise: get component
        if ( GameObject.FindGameObjectsWithTag("MusicPlayer").Length != 0 ) {
            Music_Player playerscript = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<Music_Player>();
            
            // Set music volume to half of the listener volume
            playerscript.SetMusicVolume ( AudioListener.volume * 0.5f );

            // Set tracks
            playerscript.SetNewTracks ( sceneMusic );
        }
    }

    /// <summary>
    /// If "MusicVolume" was never saved, PlayerPrefs.GetFloat returns 0.
    /// </summary>
    void StopMusic () {
        // Restore the music volume to the PlayerPrefs value
        if ( GameObject.FindGameObjectsWithTag("MusicPlayer").Length != 0 ) {
            Music_Player playerscript = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<Music_Player>();                               
            playerscript.SetMusicVolume ( PlayerPrefs.GetFloat("MusicVolume") );
        }   
    }

}
