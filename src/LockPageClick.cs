/*
 * Starts a career game from a button click. The level index comes from the saved userLevelAdvance
 * and is looked up through ImportData. Its settings are written to PlayerPrefs under fixed keys.
 * After a short wait the Game-c# scene loads, either through the tagged loading screen or after a
 * fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI; // Required when Using UI elements.

public class LockPageClick : MonoBehaviour
{
    public void TaskOnClick()
    {
        GetComponent<Button>().targetGraphic = this.transform.parent.gameObject.GetComponent<Image>();

        //set the game to game mode
        StartCoroutine(LoadInfo());

    }

    private IEnumerator LoadInfo()
    {
        // ImportLevelSettings runs before ReturnLevelData so the level data is loaded.
        ImportData settings = new ImportData();
        settings.ImportLevelSettings();
        // The saved progress value is used directly as the index of the level to look up.
        short levelId = (short) PlayerPrefs.GetInt("userLevelAdvance", 0);
        LevelSettings levelSettings = settings.ReturnLevelData(levelId);
        PlayerPrefs.SetString("gameMode", "CAREER");
        PlayerPrefs.SetInt("careerLevelID", levelSettings.Id);
        Debug.Log(PlayerPrefs.GetInt("careerLevelID"));
        PlayerPrefs.SetInt("careerPrize", levelSettings.LevelPrize);
        // The stored level id is read back to build per-level keys, so level 3 resets "levelStar3"
        // and "levelStarCount3" to zero.
        PlayerPrefs.SetInt("levelStar" + PlayerPrefs.GetInt("careerLevelID").ToString(), 0);
        PlayerPrefs.SetInt("levelStarCount" + PlayerPrefs.GetInt("careerLevelID").ToString(), 0);
        PlayerPrefs.SetInt("careerGoalBallance", levelSettings.CareerGoalBallance);
        PlayerPrefs.SetInt("careerAvailableTime", levelSettings.CareerAvaibleTime);
        // Booleans are saved as 1 or 0, since PlayerPrefs has no bool type.
        if (levelSettings.OneCustomer)
        {
            PlayerPrefs.SetInt("oneCostumer", 1);
        }
        else{
            PlayerPrefs.SetInt("oneCostumer", 0);
        }
        if (levelSettings.Tutorial)
        {
            PlayerPrefs.SetInt("carrerIsTutorial", 1);
        }
        else{
            PlayerPrefs.SetInt("carrerIsTutorial", 0);
        }
        PlayerPrefs.SetFloat("spawnRate", levelSettings.SpawnRate);
        // Lists are saved as a count key plus one indexed key per item. For example, two products
        // give availableProducts = 2 with careerProduct_0 and careerProduct_1.
        var productCount = levelSettings.AvailableProducts.Count;
        PlayerPrefs.SetInt("availableProducts", productCount);
        for(int i = 0; i < productCount; i++)
        {
            PlayerPrefs.SetInt("careerProduct_" + i, levelSettings.AvailableProducts[i]);
        }
        var ingCount = levelSettings.AvailableIngredients.Count;
    
        PlayerPrefs.SetInt("availableIngredients", ingCount);
        for (int i = 0; i < ingCount; i++)
        {
            PlayerPrefs.SetString("careerIngredients_" + i, levelSettings.AvailableIngredients[i]);
        }
        PlayerPrefs.SetInt("canUseCandy", System.Convert.ToInt32(levelSettings.CanUseCandy));
        // The quarter-second pause comes after every value is saved and before the scene change
        // begins.
        yield return new WaitForSeconds(0.25f);
        ShowLoadingScren();
    }

    private void ShowLoadingScren(){
        ImportData settings = new ImportData();
        if(settings.IsLoadingScreenEnabled())
        {
            StartCoroutine(GameObject.FindGameObjectWithTag("loadingScreen").GetComponent<LoadingScreenManager>().Load("Game-c#"));
            // Add Loading Screen
            StartCoroutine(GameObject.FindGameObjectWithTag("loadingScreen").GetComponent<LoadingScreenManager>().LoadYourAsyncScene("Game-c#"));
        }
        else
        {
            StartCoroutine(this.ChangeLevel("Game-c#"));
        }
    }

    private IEnumerator ChangeLevel(string name)
    {
        // BeginFade(1) returns the fade duration, and the scene loads only after that much time
        // has passed.
        float fadeTime = GameObject.Find("Fade").GetComponent<FadeEffect>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime);
        UnityEngine.SceneManagement.SceneManager.LoadScene(name);
    }
}
