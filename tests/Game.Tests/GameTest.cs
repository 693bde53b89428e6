using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts every test from a fresh engine stand-in with the example's scenes.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Debug.Lines.Clear();
        Screen.width = 1920;
        Screen.height = 1080;
        Scenes.Register();
    }

    /// <summary>Plays Loading to the menu on the first call, then opens the scene as the game would.</summary>
    protected static void Open(string scene)
    {
        bool first = Host.ActiveScene == "";
        if (first)
        {
            Host.Play("Loading");
            Host.StepUntilLoad();
        }
        if (!first || scene != "Menu-c#")
        {
            SceneManager.LoadScene(scene);
            Host.StepUntilLoad();
        }
        Host.Step();
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static string Texture(GameObject go) => go.GetComponent<Renderer>().material.mainTexture.name;
}
