/* 
 * Sets the difficulty for big mines
 */

using UnityEngine;

public class BigMine_Difficulty : Enemy_Difficulty {  
  public BigMine_Difficulty() { }

  /* Set the difficulty */
  public override void SetDifficultyLevel(int difficultyLevel) {
    this.difficultyLevel = difficultyLevel;

    /* Set minSpeed-maxSpeed, minCR-maxCR, minLD-maxLD */
    switch (difficultyLevel) {
      case (0):
        // At level 0, speed is drawn from 10 to 10.5 (0.2 × 50 to 0.21 × 50), close range from 15
        // to 15.5, and lead distance from 10 to 10.5.
        SetAttributes(0.2f, 0.21f, 15f, 15.5f, 10f, 10.5f); break;
      case (1):
        SetAttributes(0.21f, 0.25f, 14.5f, 15f, 9f, 10.5f); break;        
      case (2):
        SetAttributes(0.25f, 0.27f, 14f, 14.5f, 8f, 10.5f); break;
      case (3):
        SetAttributes(0.27f, 0.30f, 13.5f, 14f, 7f, 10.5f); break;
      case (4):
        SetAttributes(0.30f, 0.33f, 13f, 13.5f, 6f, 10.5f); break;
      case (5):
        SetAttributes(0.33f, 0.36f, 12.5f, 13f, 5f, 10.5f); break;
      case (6):
        SetAttributes(0.36f, 0.39f, 12f, 12.5f, 4.5f, 10.5f); break;
      case (7):
        SetAttributes(0.39f, 0.42f, 11.5f, 12f, 4f, 10.5f); break;
      case (8):
        // From level 8 the maximum lead distance drops from 10.5 to 5.5.
        SetAttributes(0.42f, 0.45f, 11f, 11.5f, 3.5f, 5.5f); break;
      case (9):
        SetAttributes(0.45f, 0.50f, 10.5f, 11f, 3.5f, 5.5f); break;
      case (10):
        SetAttributes(0.50f, 0.55f, 9.5f, 10.5f, 3.5f, 5.5f); break;
      default:
        break;
    }
  }

  /* Set basic attributes */
  private void SetAttributes(float minSpeed, float maxSpeed, float minClosingRange, 
                              float maxClosingRange, float minLeadDistance, float maxLeadDistance) {    
    // Needs a BigMine_Behavior on this same GameObject.
    BigMine_Behavior mineBehavior = this.gameObject.GetComponent<BigMine_Behavior>();    
    // Each call draws new random values, so mines at the same level differ. The × 50 scaling turns
    // level 10's 0.50–0.55 into a speed of 25 to 27.5.
    mineBehavior.SetSpeed(UnityEngine.Random.Range(minSpeed * 50, maxSpeed * 50));
    mineBehavior.SetCloseRange(UnityEngine.Random.Range(minClosingRange, maxClosingRange));
    mineBehavior.SetTargetingLead(UnityEngine.Random.Range(minLeadDistance, maxLeadDistance));
  }
}
