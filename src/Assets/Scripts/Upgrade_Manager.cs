/*
 * Maps the game manager's score to one of 21 upgrade levels and applies that level's projectile
 * tint, fire rate and projectile setting to the Player_Attributes on this same GameObject. Every
 * frame it reports progress toward the next threshold and calls the setter for the current level.
 * Each setter returns early when currentUpgradeLevel already matches, so attributes and
 * notifications change only when the level changes. A setter changes only what it sets, so a level
 * without a tint keeps the tint left by the last setter that set one.
 */
using UnityEngine;

public class Upgrade_Manager : MonoBehaviour 
{
	private Player_Attributes playerAttributes;
	private Game_Manager gameManager;
	/// <summary>
	/// These tints are indexed by the setters, which use indices 0 to 5, so the array needs at
	/// least six entries.
	/// </summary>
	public Color[] colorArray;
	
	/// <summary>
	/// -1 matches no level, so the first frame always applies a level, including level 0.
	/// </summary>
	private int currentUpgradeLevel = -1;
	
	/// <summary>
	/// Score thresholds in ascending order. Level i covers scores from levelArray[i] up to but not
	/// including levelArray[i + 1]; for example, 2000 falls in level 1 (1500–2999).
	/// </summary>
	private int[] levelArray = new int[]{0, 1500, 3000, 10000, 20000, 30000, 40000, 50000, 75000, 100000, 125000,
														150000, 175000, 200000, 250000, 350000, 400000, 450000, 500000, 550000, 600000};

	// Use this for initialization
	private void Start () 
	{	
		playerAttributes = gameObject.GetComponent<Player_Attributes>();
		gameManager = GetComponent<Game_Manager>();
	}
	
	// Update is called once per frame
	private void Update () 
	{
		CheckLevel();
	}
	
	private void CheckLevel()
	{
		gameManager.SetUpgradeProgress(GetProgressPercentage());
		
		// There is one setter per index of the 21-entry threshold array.
		switch(GetLevel())
		{
			case 0:
				SetDefaultLevel();
				break;
			case 1:
				SetLevelOne();
				break;
			case 2:
				SetLevelTwo();
				break;
			case 3:
				SetLevelThree();
				break;
			case 4:
				SetLevelFour();
				break;
			case 5:
				SetLevelFive();
				break;
			case 6:
				SetLevelSix();
				break;
			case 7:
				SetLevelSeven();
				break;
			case 8:
				SetLevelEight();
				break;
			case 9:
				SetLevelNine();
				break;
			case 10:
				SetLevelTen();
				break;
			case 11:
				SetLevelEleven();
				break;
			case 12:
				SetLevelTwelve();
				break;
			case 13:
				SetLevelThirteen();
				break;
			case 14:
				SetLevelFourteen();
				break;
			case 15:
				SetLevelFifteen();
				break;
			case 16:
				SetLevelSixteen();
				break;
			case 17:
				SetLevelSeventeen();
				break;
			case 18:
				SetLevelEighteen();
				break;
			case 19:
				SetLevelNineteen();
				break;
			case 20:
				SetLevelTwenty();
				break;
		}
		
	}
	
	private void NotifyUser()
	{
		gameManager.NotifyUpgrade();
	}
	
	private void NotifyShotUpgrade(int index)
	{
		gameManager.NotifyShotUpgrade(index);
	}
	
	/// <summary>
	/// Finds the range that contains the score. Scores at or above the last threshold return level
	/// 20: above it through the first check, and exactly 600000 because the loop reaches its last
	/// index and returns there.
	/// </summary>
	private int GetLevel()
	{
		long score = gameManager.getScore();
		
		if(score > levelArray[levelArray.Length - 1])
		{
			return levelArray.Length - 1;
		}
				
		for(int index = 0; index < levelArray.Length; index++)
		{			
			if(index + 1 == levelArray.Length)
			{
				return levelArray.Length - 1;
			}
			
			if(score >= levelArray[index] && score < levelArray[index + 1])
			{
				return index;
			}
		}
		
		return 0;
	}
	
	/// <summary>
	/// Level 0 is applied without any notification.
	/// </summary>
	private void SetDefaultLevel()
	{		
		if(currentUpgradeLevel == 0)
		{
			return;
		}
		
		playerAttributes.SetProjectileTint(colorArray[0]);
		playerAttributes.SetFireRate(0.4f);
		currentUpgradeLevel = 0;
	}
	
	private void SetLevelOne()
	{		
		if(currentUpgradeLevel == 1)
		{
			return;
		}
		
		NotifyUser();
		
		playerAttributes.SetProjectileTint(colorArray[2]);
		playerAttributes.SetFireRate(0.3f);
		currentUpgradeLevel = 1;
	}
	
	private void SetLevelTwo()
	{		
		if(currentUpgradeLevel == 2)
		{
			return;
		}
		
		NotifyUser();
		currentUpgradeLevel = 2;
		playerAttributes.SetProjectileTint(colorArray[4]);
		playerAttributes.SetFireRate(0.2f);
	}
	
	private void SetLevelThree()
	{		
		if(currentUpgradeLevel == 3)
		{
			return;
		}
		
		NotifyUser();
		// Levels 3, 6 and 9 each raise the projectile setting (1, 2, 3), send a shot-upgrade
		// notice indexed 0, 1 or 2, and reset the tint to colorArray[0]. The fire-rate value also
		// goes back up, for example from 0.2 at level 2 to 0.25 at level 3.
		NotifyShotUpgrade(0);
		playerAttributes.SetFireRate(0.25f);
		playerAttributes.SetProjectileTint(colorArray[0]);
		playerAttributes.SetProjectileSetting(1);
		currentUpgradeLevel = 3;
	}
	
	private void SetLevelFour()
	{		
		if(currentUpgradeLevel == 4)
		{
			return;
		}
		
		NotifyUser();
		playerAttributes.SetProjectileTint(colorArray[2]);
		playerAttributes.SetFireRate(0.2f);
		currentUpgradeLevel = 4;
	}
	
	private void SetLevelFive()
	{		
		if(currentUpgradeLevel == 5)
		{
			return;
		}

		NotifyUser();		
		playerAttributes.SetProjectileTint(colorArray[4]);
		playerAttributes.SetFireRate(0.15f);
		currentUpgradeLevel = 5;
	}
	
	private void SetLevelSix()
	{
		if(currentUpgradeLevel == 6)
		{
			return;
		}
		
		NotifyUser();
		NotifyShotUpgrade(1);
		currentUpgradeLevel = 6;
		playerAttributes.SetProjectileTint(colorArray[0]);
		playerAttributes.SetProjectileSetting(2);
		playerAttributes.SetFireRate(0.2f);
	}
	
	private void SetLevelSeven()
	{
		if(currentUpgradeLevel == 7)
		{
			return;
		}
		
		NotifyUser();
		
		currentUpgradeLevel = 7;
		playerAttributes.SetProjectileTint(colorArray[2]);
		playerAttributes.SetFireRate(0.17f);
	}
	
	private void SetLevelEight()
	{
		if(currentUpgradeLevel == 8)
		{
			return;
		}
		
		NotifyUser();
		
		currentUpgradeLevel = 8;
		playerAttributes.SetProjectileTint(colorArray[4]);
		playerAttributes.SetFireRate(0.15f);
	}
	
	private void SetLevelNine()
	{		
		if(currentUpgradeLevel == 9)
		{
			return;
		}
		
		NotifyUser();
		NotifyShotUpgrade(2);
		currentUpgradeLevel = 9;
		playerAttributes.SetProjectileTint(colorArray[0]);
		playerAttributes.SetProjectileSetting(3);
		playerAttributes.SetFireRate(0.17f);
	}
	
	private void SetLevelTen()
	{
		if(currentUpgradeLevel == 10)
		{
			return;
		}
		
		NotifyUser();
		playerAttributes.SetProjectileTint(colorArray[1]);
		playerAttributes.SetFireRate(0.16f);
		currentUpgradeLevel = 10;
	}
	
	private void SetLevelEleven()
	{		
		if(currentUpgradeLevel == 11)
		{
			return;
		}
		
		NotifyUser();
		playerAttributes.SetProjectileTint(colorArray[2]);
		playerAttributes.SetFireRate(0.15f);
		currentUpgradeLevel = 11;
	}
	
	private void SetLevelTwelve()
	{
		if(currentUpgradeLevel == 12)
		{
			return;
		}
		
		NotifyUser();
		playerAttributes.SetProjectileTint(colorArray[3]);
		playerAttributes.SetFireRate(0.14f);
		currentUpgradeLevel = 12;
	}
	
	private void SetLevelThirteen()
	{
		if(currentUpgradeLevel == 13)
		{
			return;
		}
		
		NotifyUser();
		playerAttributes.SetProjectileTint(colorArray[4]);
		playerAttributes.SetFireRate(0.12f);
		currentUpgradeLevel = 13;
	}
	
	private void SetLevelFourteen()
	{
		if(currentUpgradeLevel == 14)
		{
			return;
		}
		
		NotifyUser();
		// Level 14 is the only setter that uses colorArray[5].
		playerAttributes.SetProjectileTint(colorArray[5]);
		playerAttributes.SetFireRate(0.1f);
		currentUpgradeLevel = 14;
	}
	
	private void SetLevelFifteen()
	{
		if(currentUpgradeLevel == 15)
		{
			return;
		}
		
		NotifyUser();
		// From level 15 on, only the fire rate changes, dropping by 0.01 per level to 0.04 at
		// level 20, while the tint stays at colorArray[5].
		playerAttributes.SetFireRate(0.09f);
		currentUpgradeLevel = 15;
	}
	
	private void SetLevelSixteen()
	{
		if(currentUpgradeLevel == 16)
		{
			return;
		}
		
		NotifyUser();
		playerAttributes.SetFireRate(0.08f);
		currentUpgradeLevel = 16;
	}
	
	private void SetLevelSeventeen()
	{
		if(currentUpgradeLevel == 17)
		{
			return;
		}
		
		NotifyUser();
		playerAttributes.SetFireRate(0.07f);
		currentUpgradeLevel = 17;
	}
	
	private void SetLevelEighteen()
	{
		if(currentUpgradeLevel == 18)
		{
			return;
		}
		
		NotifyUser();
		playerAttributes.SetFireRate(0.06f);
		currentUpgradeLevel = 18;
	}
	
	private void SetLevelNineteen()
	{
		if(currentUpgradeLevel == 19)
		{
			return;
		}
		
		NotifyUser();
		playerAttributes.SetFireRate(0.05f);
		currentUpgradeLevel = 19;
	}
	
	private void SetLevelTwenty()
	{
		if(currentUpgradeLevel == 20)
		{
			return;
		}
		
		NotifyUser();
		playerAttributes.SetFireRate(0.04f);
		currentUpgradeLevel = 20;
	}
	
	/// <summary>
	/// Returns the fraction from 0 up to 1 of the way through the current level's score range; for
	/// example, score 2250 in level 1 gives (2250 − 1500) / (3000 − 1500) = 0.5. At or above 600000
	/// it returns 0.
	/// </summary>
	private float GetProgressPercentage()
	{
		long score = gameManager.getScore();
		
		if(score > levelArray[levelArray.Length - 1])
		{
			//We're maxed out on upgrades
			return 0;
		}
				
		for(int index = 0; index < levelArray.Length; index++)
		{			
			if(index + 1 == levelArray.Length)
			{
				//We're maxed out on upgrades
				return 0;
			}
			
			if(score >= levelArray[index] && score < levelArray[index + 1])
			{
				int distance1 = levelArray[index];
				int distance2 = levelArray[index + 1];
				
				// Both operands are floats, so the division keeps the fraction instead of
				// truncating it.
				float totalDistance = distance2 - distance1;
				float scoreDistance = score - distance1;
				
				return scoreDistance/totalDistance;
			}
		}
		
		return 0;
	}
}
