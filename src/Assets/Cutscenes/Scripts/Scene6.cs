/* 
 * Sets the cut scene for level 6
 */

using UnityEngine;
using System.Collections;

/* A general's orders, it's a suicide mission */
public class Scene6 : Cutscene  {
  /// <summary>
  /// Update runs every frame, and this flag makes sure the scene coroutine is started only once, on
  /// the first frame.
  /// </summary>
  private bool isStarted = false;
  /// <summary>
  /// Used when the scene plays through to its end. It holds the same value as nextLevelName, so
  /// finishing and skipping lead to the same level.
  /// </summary>
  private string nextSceneName = "Ocean";
  private string nextLevelName = "Ocean";

  /* Setup initial character locations */
  void Start () {
    // Start runs before the first Update, so the characters are placed and the music is playing
    // before Update starts the scene.
    SetupCharacterLocations();
    StartMusic();
  }  

  /* Check for user input */
  void Update() {
    // The skip check comes before the isStarted early return, so skipping works on every frame. It
    // starts a LoadNextLevel coroutine and does not stop the running ExecuteScene coroutine. Each
    // frame on which IsSkipButton returns true starts another one.
    if (IsSkipButton()) {
      StartCoroutine(LoadNextLevel(nextLevelName));
    }

    if (isStarted) {
      return;
    }

    // On the first frame the scene is started and the flag is then set, so later frames only check
    // for skip.
    StartScene();
    isStarted = true;
  }

  /* Start the cut scene */
  public void StartScene() {
    // Only Update guards against a second start with isStarted. Calling StartScene directly again
    // would run a second ExecuteScene alongside the first.
    StartCoroutine(ExecuteScene());
  }

  /// <summary>
  /// Runs the whole cutscene timeline. WriteText's return value is used as a number of seconds, so
  /// each block of text waits that long plus a fixed 2 s of reading time before the next block
  /// begins.
  /// </summary>
  IEnumerator ExecuteScene() {
    // The same text speed is passed to every WriteText call in this scene.
    float textSpeed = 0.03f;    
    // Each array element is one displayed line of a single speech block. The quotation marks are
    // escaped so they appear on screen.
    string[] dialogue1 = {"\"General, the possum forces", "gathered near Sloth Saturn", "have been repelled.\""};
    string[] dialogue2 = {"\"Our precious leaf", "reserves are safe.\""};
    string[] dialogue3 = {"\"That's excellent news.",
                          "I knew you would come",
                          "through for us,",
                           "Treewalker.\""};

    string[] dialogue4 = {"\"Your success will",
                          "insure that Slothkind",
                          "will not starve for",
                          "lack of delicious",
                          "leaves.\""};

    string[] dialogue5 = {"\"I like leaves.", "......\""};

    string[] dialogue6 = {"\"Uhhh, by the way,",
                          "I need to update you",
                          "on a recent top priority",
                          "secret development.\""};

    string[] dialogue7 = {"\"The S.I.A. has uncovered",
                          "evidence of a new possum",
                          "warship project.\""};

    string[] dialogue8 = {"\"This warship is projected",
                          "to enter mass production",
                          "soon which could pose a",
                          "major challenge to our",
                          "war efforts.\""};

    string[] dialogue9 = {"\"How did the Sloth",
                          "Intelligence Agency",
                          "uncover this plot?\""};

    string[] dialogue10 = {"\"Shut up, you!\""};

    string[] dialogue11 = {"\"We have learned that",
                           "a prototype of this",
                           "warship will be transported",
                           "across the ocean to a",
                           "production facility very",
                           "soon.\""};

    string[] dialogue12 = {"\"Your mission is to",
                           "intercept and destroy",
                           "the warship prototype",
                           "before it reaches",
                           "the production facility\""};

    string[] dialogue13 = {"\"But sir, that's a suicide",
                           "mission!!\""};

    string[] dialogue14 = {"\"You have your orders,",
                           "pilot.  This is top",
                           "secret intel.  Don't",
                           "share it with anyone.\""};

    string[] dialogue15 = {"\"Destroy that warship!\""};

    string[] dialogue16 = {"\"General Leafchewer out.\""};

    string[] dialogue17 = {"\"Ha hahahah ha ha\""};

    string[] dialogue18 = {"\"General, this channel", "is still open.\""};
    string[] dialogue19 = {"\"...\""};               

    // Hides every character before the fade, so none shows until its slide-in below.
    DisableAllCharacters();

    // The wait after the fade equals the fade time, so the first slide-in begins only once the
    // fade has run its full length.
    float fadeTime = 2f;    
    fadePlane.FadeIn(fadeTime);
    yield return new WaitForSeconds(fadeTime);
 
    // The slide-in is not awaited, so the first text starts writing at once. Later speaker changes
    // insert a 1 s wait after the slide-in. Character 0 always enters from the left and character
    // 1 from the right.
    SlideInCharacter(0, DIRECTION_LEFT, 25f, 6f);
    yield return new WaitForSeconds(WriteText(0, dialogue1, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(0, dialogue2, textSpeed) + 2f);

    // The slide-out and ClearText run in the same frame as the next slide-in. Without ClearText,
    // the previous speaker's lines would stay on screen under the new speaker.
    SlideOutCharacter(0, DIRECTION_LEFT, 25f, 6f);
    ClearText();

    // This 1 s wait gives the entering character time before its text starts, unlike the first
    // block.
    SlideInCharacter(1, DIRECTION_RIGHT, 10f, 6f);
    yield return new WaitForSeconds(1f);
    yield return new WaitForSeconds(WriteText(1, dialogue3, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue4, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue5, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue6, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue7, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue8, textSpeed) + 2f);
    SlideOutCharacter(1, DIRECTION_RIGHT, 25f, 6f);
    ClearText();

    SlideInCharacter(0, DIRECTION_LEFT, 10f, 6f);
    yield return new WaitForSeconds(1f);
    yield return new WaitForSeconds(WriteText(0, dialogue9, textSpeed) + 2f);
    SlideOutCharacter(0, DIRECTION_LEFT, 25f, 6f);
    ClearText();

    SlideInCharacter(1, DIRECTION_RIGHT, 10f, 6f);
    yield return new WaitForSeconds(1f);
    yield return new WaitForSeconds(WriteText(1, dialogue10, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue11, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue12, textSpeed) + 2f);
    SlideOutCharacter(1, DIRECTION_RIGHT, 25f, 6f);
    ClearText();

    SlideInCharacter(0, DIRECTION_LEFT, 10f, 6f);
    yield return new WaitForSeconds(1f);
    yield return new WaitForSeconds(WriteText(0, dialogue13, textSpeed) + 2f);
    SlideOutCharacter(0, DIRECTION_LEFT, 25f, 6f);
    ClearText();

    SlideInCharacter(1, DIRECTION_RIGHT, 10f, 6f);
    yield return new WaitForSeconds(1f);
    yield return new WaitForSeconds(WriteText(1, dialogue14, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue15, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue16, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue17, textSpeed) + 2f);
    SlideOutCharacter(1, DIRECTION_RIGHT, 25f, 6f);
    ClearText();

    SlideInCharacter(0, DIRECTION_LEFT, 10f, 6f);
    yield return new WaitForSeconds(1f);
    yield return new WaitForSeconds(WriteText(0, dialogue18, textSpeed) + 2f);
    SlideOutCharacter(0, DIRECTION_LEFT, 25f, 6f);
    ClearText();

    SlideInCharacter(1, DIRECTION_RIGHT, 10f, 6f);
    yield return new WaitForSeconds(1f);
    // The final line waits its own write time plus 2 s, and then 2 s more follow before the next
    // level is loaded.
    yield return new WaitForSeconds(WriteText(1, dialogue19, textSpeed) + 2f);

    yield return new WaitForSeconds(2f);
    // Loads the level named by nextSceneName. Scene7 instead calls Application.LoadLevel directly.
    StartCoroutine(LoadNextLevel(nextSceneName));
  }
}
