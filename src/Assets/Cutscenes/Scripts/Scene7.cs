/* 
 * Sets the cut scene for level 7
 */

using UnityEngine;
using System.Collections;

/* General betrayal and game ending */
public class Scene7 : Cutscene  {
  /// <summary>
  /// Same one-shot guard as the other cutscene: ExecuteScene is started on the first Update only.
  /// </summary>
  private bool isStarted = false;
  /// <summary>
  /// Finishing and skipping both go to the same level, since the two names are equal.
  /// </summary>
  private string nextSceneName = "EndScreen";
  private string nextLevelName = "EndScreen";
  /// <summary>
  /// Assigned in the Inspector. Its position is the fixed centre that ShakeAndSpin jitters
  /// character image 2 around.
  /// </summary>
  public Transform spinPoint;
  
  /* Setup initial character locations */
  void Start () {
    SetupCharacterLocations();
    StartMusic();
  }  

  /* Check for user input */
  void Update() {
    if (IsSkipButton()) {
      // Unlike Scene6, skipping here calls Application.LoadLevel directly rather than starting a
      // LoadNextLevel coroutine. ExecuteScene is not stopped here.
      Application.LoadLevel(nextLevelName);
    }    

    if (isStarted) {
      return;
    }

    StartScene();
    isStarted = true;
  }  

  /* Start the cut scene */
  public void StartScene() {
    StartCoroutine(ExecuteScene());
  }

  /* Slides characters in and out, along with text */
  IEnumerator ExecuteScene() {
    // Every WriteText call in this scene uses this one speed value.
    float textSpeed = 0.03f;    
    // Some speech blocks are a single string instead of an array. WriteText is therefore called
    // with both a string and a string array, and the same timing rule applies to each.
    string dialogue1 = "\"Leafchewer, come in!\"";
    string[] dialogue2 = {"\"This is a DEFCON FOUR",
                          "emergency!\""};

    string[] dialogue3 = {"\"The warship mission was",
                          "a trap!\""};

    string[] dialogue4 = {"\"The Possum Empire",
                          "has infiltrated our",
                          "intelligence network!\""};

    string[] dialogue5 = {"\"Leafchewer, just relax.\""};

    string[] dialogue6 = {"\"Everything is under",
                          "control.\""};

    string[] dialogue7 = {"\"The mission was a",
                          "complete success.\""};

    string[] dialogue8 = {"\"What are you", "talking about!?\""};

    string[] dialogue9 = {"\"The possum forces knew",
                          "we were coming!",
                          "They were ready for us!\""};

    string[] dialogue10 = {"\"I barely escaped",
                           "with my life!\""};

    string[] dialogue11 = {"\"Exactly.\""};

    string[] dialogue12 = {"\"The mission was",
                           "a success.\""};

    string[] dialogue13 = {"\"Of course, the",
                           "mission was not to",
                           "destroy a Possum",
                           "warship.  They have",
                           "hundreds of those.\""};  

    string[] dialogue14 = {"\"The mission was to",
                           "distract the Sloth's",
                           "top fighter pilot",
                           "while a Possum",
                           "brigade attacked",
                           "Slothonia.\""};         

    string dialogue15 = "\"What!?\"";

    string[] dialogue16 = {"\"While you were busy",
                           "fighting a pointless",
                           "battle, Slothonia",
                           "was bombarded by",
                           "by the Possum",
                           "fleet.\""};        

    string[] dialogue17 = {"\"Soon, Slothonia will",
                           "fall and the Possum",
                           "Empire will reign supreme",
                           "over the entire galaxy.\""};       

    string[] dialogue18 = {"\"Oh, by the way..",
                           "In case you haven't",
                           "figured it out..\""};       

    string[] dialogue19 = {"\"Years ago I cut a",
                           "deal with the Possum",
                           "Empire..\""};               

    string[] dialogue20 = {"\"I've been a Possum",
                           "spy this whole time",
                           "you fool!!\""}; 
    
    string[] dialogue21 = {"\"No!!?!\""};                                                
    string dialogue22 = "\"That can't be!\"";

    string dialogue23 = "\"Oh, it does be!\"";
    string dialogue24 = "\"Colonel Hisser!!\"";

    string[] dialogue25 = {"\"That's right.",
                           "General Leafchewer has",
                           "proven to be one of",
                           "our most prized",
                           "assets.\""};

    string[] dialogue26 = {"\"Not only is Slothonia",
                           "under assault by our",
                           "army, we are making",
                           "preparations to",
                           "annihilate the",
                           "entire planet!\""};
 
    string[] dialogue27 = {"\"You see, using",
                           "Sloth technology graciously",
                           "provided by General",
                           "Leafchewer, we have",
                           "developed a super",
                           "laser weapon!\""};  

    string[] dialogue28 = {"\"Soon your planet",
                           "will be nothing but",
                           "space dust!\""};  

    string[] dialogue29 = {"\"How does it feel,",
                           "Treewalker?\""};

    string[] dialogue30 = {"\"How does it feel",
                           "to know that all is",
                           "lost?\""};

    string[] dialogue31 = {"\"To know that I",
                           "have won!\""};
    string dialogue32 = "\"Ha ha hahahaha!\"";                                                                                                                                                                                
    string[] dialogue33 = {"\"You'll pay for this!\""};                                                                                                                              
    string[] dialogue34 = {"\"I'll stop you no",
                           "matter the cost!\""};                        	                                                        
    string dialogue35 = "\"Hahahahahahah\"";                                                                                                                                                                 
    DisableAllCharacters();

    float fadeTime = 2f;    
    fadePlane.FadeIn(fadeTime);
    yield return new WaitForSeconds(fadeTime);    

    // The opening slide-in is not awaited and uses 2f for its last argument, where most slide-outs
    // use 6f. Text begins at once, with no 1 s wait.
    SlideInCharacter(0, DIRECTION_LEFT, 25f, 2f);
    yield return new WaitForSeconds(WriteText(0, dialogue1, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(0, dialogue2, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(0, dialogue3, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(0, dialogue4, textSpeed) + 2f);
    // Each speaker change follows the same order: slide out, clear text, slide in, wait 1 s, then
    // write. This keeps the two sides from showing text at the same time.
    SlideOutCharacter(0, DIRECTION_LEFT, 25f, 6f);
    ClearText();

    SlideInCharacter(1, DIRECTION_RIGHT, 10f, 6f);
    yield return new WaitForSeconds(1f);
    yield return new WaitForSeconds(WriteText(1, dialogue5, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue6, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue7, textSpeed) + 2f);
    SlideOutCharacter(1, DIRECTION_RIGHT, 25f, 6f);
    ClearText();

    SlideInCharacter(0, DIRECTION_LEFT, 10f, 2f);
    yield return new WaitForSeconds(1f);
    yield return new WaitForSeconds(WriteText(0, dialogue8, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(0, dialogue9, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(0, dialogue10, textSpeed) + 2f);
    SlideOutCharacter(0, DIRECTION_LEFT, 25f, 6f);
    ClearText();


    SlideInCharacter(1, DIRECTION_RIGHT, 10f, 6f);
    yield return new WaitForSeconds(1f);
    yield return new WaitForSeconds(WriteText(1, dialogue11, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue12, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue13, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue14, textSpeed) + 2f);
    SlideOutCharacter(1, DIRECTION_RIGHT, 25f, 6f);
    ClearText();

    SlideInCharacter(0, DIRECTION_LEFT, 10f, 2f);
    yield return new WaitForSeconds(1f);
    yield return new WaitForSeconds(WriteText(0, dialogue15, textSpeed) + 2f);
    SlideOutCharacter(0, DIRECTION_LEFT, 25f, 6f);
    ClearText();

    SlideInCharacter(1, DIRECTION_RIGHT, 10f, 6f);
    yield return new WaitForSeconds(1f);
    yield return new WaitForSeconds(WriteText(1, dialogue16, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue17, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue18, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue19, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue20, textSpeed) + 2f);
    SlideOutCharacter(1, DIRECTION_RIGHT, 25f, 6f);
    ClearText();


    SlideInCharacter(0, DIRECTION_LEFT, 10f, 2f);
    yield return new WaitForSeconds(1f);
    yield return new WaitForSeconds(WriteText(0, dialogue21, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(0, dialogue22, textSpeed) + 2f);
    SlideOutCharacter(0, DIRECTION_LEFT, 25f, 6f);
    ClearText();

    // Character slot 2 enters from the right, but the WriteText calls below pass 1, the value used
    // for right-hand speech elsewhere, not the character index 2.
    SlideInCharacter(2, DIRECTION_RIGHT, 10f, 6f);
    yield return new WaitForSeconds(1f);
    yield return new WaitForSeconds(WriteText(1, dialogue23, textSpeed) + 2f);
    SlideOutCharacter(2, DIRECTION_RIGHT, 25f, 6f);
    ClearText();

    // This exchange uses 1f where neighbouring blocks use 2f or 6f, which changes the value passed
    // to the slide calls.
    SlideInCharacter(0, DIRECTION_LEFT, 10f, 1f);
    yield return new WaitForSeconds(1f);
    yield return new WaitForSeconds(WriteText(0, dialogue24, textSpeed) + 2f);
    SlideOutCharacter(0, DIRECTION_LEFT, 25f, 1f);
    ClearText();

    // Character 2 returns for eight blocks in a row, each waiting its write time plus 2 s.
    SlideInCharacter(2, DIRECTION_RIGHT, 10f, 1f);
    yield return new WaitForSeconds(1f);
    yield return new WaitForSeconds(WriteText(1, dialogue25, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue26, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue27, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue28, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue29, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue30, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue31, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(1, dialogue32, textSpeed) + 2f);
    SlideOutCharacter(2, DIRECTION_RIGHT, 25f, 6f);
    ClearText();

    SlideInCharacter(0, DIRECTION_LEFT, 10f, 1f);
    yield return new WaitForSeconds(1f);
    yield return new WaitForSeconds(WriteText(0, dialogue33, textSpeed) + 2f);
    yield return new WaitForSeconds(WriteText(0, dialogue34, textSpeed) + 2f);
    SlideOutCharacter(0, DIRECTION_LEFT, 25f, 6f);
    ClearText();    

    // Character 2 slides in for the last time before the shake starts on the same object.
    SlideInCharacter(2, DIRECTION_RIGHT, 10f, 6f);
    yield return new WaitForSeconds(1f);
    // ShakeAndSpin is started without being awaited, so it jitters and rotates character image 2
    // while the final text is written.
    StartCoroutine(ShakeAndSpin());
    yield return new WaitForSeconds(WriteText(1, dialogue35, textSpeed) + 2f);
    // The level loads about text time + 5 s after the shake starts: 2 s after the text plus these
    // 3 s. The shake needs at least 500 × 0.05 = 25 s, so unless the final text takes 20 s or
    // more, the load comes before the loop ends.
    yield return new WaitForSeconds(3f);
    Application.LoadLevel(nextSceneName);
 }

  /* Shake the enemy ship, and spin it */
  IEnumerator ShakeAndSpin() {
    // Captured once, so every jittered target is measured from spinPoint's original position.
    // Offsets therefore do not add up over the 500 steps.
    Vector3 startingLocation = spinPoint.transform.position;
    // Used both as the tween duration and as the wait per step, so each move and rotation tween is
    // meant to finish as the next one is issued.
    float shakeTime = 0.05f;

    // 500 steps of 0.05 s give a minimum run time of 25 s.
    for (int i = 0; i < 500; i++) {
      float maxDistance = 0.03f;   
      // Each axis gets an independent offset in [-0.03, 0.03]. z stays at the starting depth, so
      // the jitter stays in the x–y plane.
      float randomX = Random.Range(-maxDistance, maxDistance) + startingLocation.x;
      float randomY = Random.Range(-maxDistance, maxDistance) + startingLocation.y;
      Vector3 newLocation = new Vector3(randomX, randomY, startingLocation.z);
      // The rotation and the move are both applied to characterImages[2], the character slid in as
      // slot 2 above, not to spinPoint itself.
      iTween.RotateBy(characterImages[2], new Vector3(0, 180, 0), shakeTime);
      iTween.MoveTo(characterImages[2], newLocation, shakeTime);
      yield return new WaitForSeconds(shakeTime);     
    }        
  } 
}
