/*
 * Shows a persistent loading screen whose bar animation gates activation of a scene loaded in the
 * background. When the loading screen is disabled, it falls back to a delayed plain load. Awake
 * builds the canvas and starts the bar, Start begins the async load held back from activating, and
 * Load releases it once the bar finishes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingScreenManager : MonoBehaviour
{
    private Transform BarMover;

    private ImportData _data = new ImportData();

    void Awake()
    {
        ImportData data = new ImportData();
        string path = data.ReturnGameMainPath();
        DontDestroyOnLoad(gameObject);
        GameObject LoadingScreenCanvas = Resources.Load(path + @"/LoadingScreen/Canvas") as GameObject;
        Instantiate(LoadingScreenCanvas, transform);
        // Found by child index through the instantiated canvas, so reordering the prefab's
        // children breaks this lookup.
        BarMover = transform.GetChild(0).GetChild(0).GetChild(3).GetChild(0);

        StartCoroutine(Load("Menu-c#"));


    }

    private void Start()
    {
        StartCoroutine(LoadYourAsyncScene("Menu-c#"));
    }

    public IEnumerator Load(string sceneName)
    {
        if (_data.IsLoadingScreenEnabled())
        {
            transform.GetChild(0).gameObject.SetActive(true);
            BarMover.GetComponent<LoadingBarMoving>().ResetLoadingScreen();

            yield return StartCoroutine(BarMover.GetComponent<LoadingBarMoving>().MoveMask());

            yield return StartCoroutine(BarMover.GetComponent<LoadingBarMoving>().MoveToTheEnd());

            yield return null;

            // Set by LoadYourAsyncScene, which Start runs long before this point since the bar
            // animation spans over 150 frames.
            asyncScene.allowSceneActivation = true;

        }
        else
        {
            yield return new WaitForSeconds(0.5f);
            SceneManager.LoadScene(sceneName);

        }
        yield return null;
    }

    private AsyncOperation asyncScene;

    public IEnumerator LoadYourAsyncScene(string sceneName)
    {
        if (_data.IsLoadingScreenEnabled())
        {
            asyncScene = SceneManager.LoadSceneAsync(sceneName);

            asyncScene.allowSceneActivation = false;
        }

        yield return null;

    }
}
