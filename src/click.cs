/*
 * Handles level navigation buttons: fading to a named scene, or advancing the stored career level
 * and opening the game scene through the loading screen when it is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class click : MonoBehaviour
{
	public GameObject panel;
	public int maksLevel=24;

	public void Click(string name)
	{
		StartCoroutine(ChangeLevel(name));
	}

	//Load NextLevel
	public void NextLevel(LevelData data)
	{
		int currentLevel = PlayerPrefs.GetInt("careerLevelID");
		Debug.Log(currentLevel);

		// A stored 0 means level 1, and anything else means the next level, so a stored 23 gives
		// 24, which equals maksLevel and returns to level selection.
		if (currentLevel == 0)
		{
			currentLevel = 1;
		}
		else
		{
			currentLevel = currentLevel + 1;
		}

		panel.active = false;
		this.GetComponent<Image>().enabled = false;

		if (currentLevel == maksLevel)
		{
			StartCoroutine(ChangeLevel("LevelSelection-c#"));
		}
		else
		{

			data.SetData(currentLevel);
			Debug.Log(currentLevel);

			ShowLoadingScren();
		}


	}

    private System.Collections.IEnumerator ChangeLevel(string name)
    {
    	float fadeTime = GameObject.Find("Fade").GetComponent<FadeEffect>().BeginFade(1);
        panel.active = false;
        yield return new WaitForSeconds(fadeTime);
        SceneManager.LoadScene(name);
    }

	private void ShowLoadingScren()
	{


		ImportData load = new ImportData();
		if (load.IsLoadingScreenEnabled())
		{
			// Both coroutines are hosted by this component; Load starts first and only reads the
			// async operation after its long bar animation.
			StartCoroutine(GameObject.FindGameObjectWithTag("loadingScreen").GetComponent<LoadingScreenManager>().Load("Game-c#"));
			StartCoroutine(GameObject.FindGameObjectWithTag("loadingScreen").GetComponent<LoadingScreenManager>().LoadYourAsyncScene("Game-c#"));

		}
		else
		{
			StartCoroutine(ChangeLevel("Game-c#"));
		}



	}


}
