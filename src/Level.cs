/*
 * Holds one career level's settings and writes them into PlayerPrefs under fixed keys. Booleans
 * are stored as 0 or 1, and each list as a count key followed by one indexed key per entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One career level's settings, kept in LevelData.
/// </summary>
[Serializable]
public class Level
{
    public int LevelID;
    public int LevelPrize;
    public int CareerGoalBallance;
    public int CareerAvailableTime;
    public float SpawnRate;
    public bool CanUseCandy;
    public bool Tutorial;
    public bool OneCustomer;
    public List<int> AvailableProducts = new List<int>();
    public List<string> AvailableIngredients = new List<string>();

    /// <summary>
    /// Stores the level under the keys LockPageClick stores when a level starts.
    /// </summary>
    public void SetLevelPrefs()
    {
        PlayerPrefs.SetString("gameMode", "CAREER");
        PlayerPrefs.SetInt("careerLevelID", LevelID);
        PlayerPrefs.SetInt("careerPrize", LevelPrize);
        // The star keys are reset to 0 per level ID; LevelID 4 writes levelStar4 and
        // levelStarCount4.
        PlayerPrefs.SetInt("levelStar" + LevelID, 0);
        PlayerPrefs.SetInt("levelStarCount" + LevelID, 0);
        PlayerPrefs.SetInt("careerGoalBallance", CareerGoalBallance);
        PlayerPrefs.SetInt("careerAvailableTime", CareerAvailableTime);
        PlayerPrefs.SetInt("oneCostumer", Convert.ToInt32(OneCustomer));
        // Program.Game reads this key and calls makeOrder only when it is 1.
        PlayerPrefs.SetInt("carrerIsTutorial", Convert.ToInt32(Tutorial));
        PlayerPrefs.SetFloat("spawnRate", SpawnRate);
        PlayerPrefs.SetInt("availableProducts", AvailableProducts.Count);
        // For AvailableProducts [2, 5] this writes availableProducts=2, careerProduct_0=2 and
        // careerProduct_1=5. Indexed keys left from a longer earlier list are not removed.
        for (int i = 0; i < AvailableProducts.Count; i++)
        {
            PlayerPrefs.SetInt("careerProduct_" + i, AvailableProducts[i]);
        }
        PlayerPrefs.SetInt("availableIngredients", AvailableIngredients.Count);
        for (int i = 0; i < AvailableIngredients.Count; i++)
        {
            PlayerPrefs.SetString("careerIngredients_" + i, AvailableIngredients[i]);
        }
        PlayerPrefs.SetInt("canUseCandy", Convert.ToInt32(CanUseCandy));
    }
}
