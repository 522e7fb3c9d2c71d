using UnityEngine;
using System.Collections;

/*
    The controls screen is shown after the intro. The first key press moves the camera
    to the gamepad controls, the second moves it to the keyboard controls and the
    third fades out and loads the title screen.
    
    If no key is pressed before the time runs out, the title screen is loaded.
*/

public class Controls_Screen : MonoBehaviour {

    float startTime;
    public Camera thisCamera;
    public Transform gamePadTransform;
    bool isGamePadShown = false;
    public Transform keyboardTransform;
    bool isKeyboardShown = false;
    float length = 10f;

    public FadePlaneBehavior fadePlane;
    bool isLoadingLevel;

    string nextSceneName = "TitleScreen";
    bool isFadedIn;

    /// <summary>
    /// The fade-in runs on the first Update rather than in Start, and isFadedIn keeps it to a
    /// single call.
    /// </summary>
    void Start () {
        startTime = Time.time;
    }

    void Update () {

        if ( !isFadedIn ) {
            fadePlane.FadeIn(0.5f);
            isFadedIn = true;
        }

        if ( Input.anyKeyDown ) {

            // Each key press advances one step. The return stops that same press from also running
            // the next step in this frame.
            if ( !isGamePadShown ) {
                ShowGamePad();
                isGamePadShown = true;
                return;
            }

            if ( isGamePadShown && !isKeyboardShown ) {
                ShowKeyboard();
                isKeyboardShown = true;
                return;
            }

            // isLoadingLevel stops further presses during the 0.5 s fade from starting a second
            // load.
            if ( isGamePadShown && isKeyboardShown && !isLoadingLevel ) {
                StartCoroutine ( LoadNextLevel() );
            }

        }

        // The 10 s timeout only applies while nothing has been shown. Once the gamepad view is up,
        // only a key press moves on.
        if ( Time.time > startTime + length && !isGamePadShown && !isKeyboardShown && !isLoadingLevel ) {
            StartCoroutine ( LoadNextLevel() );
        }

    }

    IEnumerator LoadNextLevel () {
        isLoadingLevel = true;
        float fadeTime = 0.5f;
        fadePlane.FadeOut(fadeTime);
        yield return new WaitForSeconds(fadeTime);
        Application.LoadLevel ( nextSceneName );
    }

    void ShowGamePad () {       
        iTween.MoveTo ( thisCamera.gameObject, gamePadTransform.position, 1f);
    }

    void ShowKeyboard () {
        iTween.MoveTo ( thisCamera.gameObject, keyboardTransform.position, 1f);
    }


}
