/*
 * Plays the end scene: Start records the time, swaps the music player's tracks for the silence
 * clips and reads the FX volume. The first Update plays the end music once at that volume. Any key
 * returns to the title screen after 3.5 seconds, and the scene goes there by itself after 60
 * seconds.
 */
using UnityEngine;

public class EndBehavior : MonoBehaviour {

    public AudioClip thisMusic;
    public AudioClip[] silence;

    bool isOkToMoveOn;
    float startTime;
    float waitTime = 3.5f;
    string nextSceneName = "TitleScreen";
    float exitTime = 60f;
    bool isSoundPlayed;
    float fxVolume;

    void Start () {
        startTime = Time.time;
        SetMusic();
        // PlayerPrefs returns 0 for a missing key, so without a saved FX volume the end music
        // plays silent.
        fxVolume = PlayerPrefs.GetFloat("FxVolume");
    }

    void Update () {

        if ( !isSoundPlayed ) {
            audio.PlayOneShot(thisMusic, 1f * fxVolume);
            isSoundPlayed = true;
        }

        if ( Time.time > startTime + waitTime ) {
            isOkToMoveOn = true;
        }

        if ( Time.time > startTime + exitTime ) {
            LoadNextLevel();
        }

        if ( Input.anyKeyDown && isOkToMoveOn ) {
            LoadNextLevel();
        }
    }

    void LoadNextLevel () {
        Application.LoadLevel(nextSceneName);
    }
    
    void SetMusic () {
        // Look for music, if it doesn't exist then ignore, otherwise: get component
        if ( GameObject.FindGameObjectsWithTag("MusicPlayer").Length != 0 ) {
            Music_Player playerscript = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<Music_Player>();
            
            // Set tracks
            playerscript.SetNewTracks ( silence );
        }
    }

    
}
