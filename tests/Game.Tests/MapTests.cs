/*
 * Covers the path from the Loading scene to the menu and the level map. It checks the loading
 * bar's position frame by frame and the delay when gameInfo.json turns the loading screen off. It
 * also checks the menu's fade before the map loads, and how the map marks levels Level1 to Level5
 * from totalStar.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class MapTests : GameTest
{
    [Fact]
    public void LoadingScreenMovesTheBarThenOpensTheMenuAndHidesItself()
    {
        Host.Play("Loading");
        GameObject mask = Find("Mask");
        Assert.True(Find("Canvas").activeSelf);
        // The bar starts at x -796.64 and moves 5.6643 per frame. After Play's first frame it is
        // one step along; after 100 more it is 101 steps along, about -224.55.
        Assert.Equal(-796.64f + 5.6643f, mask.transform.localPosition.x, 2);
        Host.Step(100);
        Assert.Equal(-796.64f + 101 * 5.6643f, mask.transform.localPosition.x, 2);
        Host.StepUntilLoad();
        Assert.Equal(("Menu-c#", true), (Host.ActiveScene, mask.transform.parent.GetComponent<LoadingBarMoving>().IsFinished()));
        // The loading root stays active across the scene change and hides its first child one
        // frame later.
        Assert.True(mask.transform.root.gameObject.activeSelf);
        Host.Step();
        Assert.False(mask.transform.root.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void WithoutTheLoadingScreenTheMenuOpensAfterHalfASecond()
    {
        // The config copied next to the test binaries is edited and restored in finally. Tests do
        // not run in parallel (set on the assembly in GameTest), so no other test reads the edited
        // file.
        string file = Path.Combine(AppContext.BaseDirectory, "Resources/indian/Config/gameInfo.json");
        string config = File.ReadAllText(file);
        try
        {
            File.WriteAllText(file, config.Replace("\"loadingScreenEnable\": true", "\"loadingScreenEnable\": false"));
            Host.Play("Loading");
            // The scene is still Loading after 29 frames and the menu after 31, so the switch
            // comes at about 30 frames.
            Host.Step(29);
            Assert.Equal("Loading", Host.ActiveScene);
            Host.Step(2);
            Assert.Equal("Menu-c#", Host.ActiveScene);
            Assert.False(GameObject.FindGameObjectWithTag("loadingScreen").transform.GetChild(0).gameObject.activeSelf);
        }
        finally
        {
            File.WriteAllText(file, config);
        }
    }

    [Fact]
    public void MenuClickFadesThenOpensTheLevelMap()
    {
        Open("Menu-c#");
        GameObject panel = Find("MenuPanel");
        // The click hides MenuPanel at once. The fade reaches alpha 1 while the menu is still
        // active, and the map loads by frame 31.
        Object.FindObjectOfType<click>().Click("LevelSelection-c#");
        Assert.False(panel.activeSelf);
        Host.Step(29);
        Assert.Equal(("Menu-c#", 1f), (Host.ActiveScene, Object.FindObjectOfType<FadeEffect>().alpha));
        Host.Step(2);
        Assert.Equal("LevelSelection-c#", Host.ActiveScene);
    }

    [Fact]
    public void LevelMapSkinsUnlocksAndLabelsTheLevels()
    {
        // With 20 stars the player has reached level 3, Level4 is the next open level and Level5
        // stays locked. Level4 beats and is scaled, and Level5 shows "20/25" with its collider and
        // ribbon off.
        PlayerPrefs.SetInt("totalStar", 20);
        Open("LevelSelection-c#");
        Host.Step(10);

        Assert.Equal(3, PlayerPrefs.GetInt("userLevelAdvance"));
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Enumerable.Range(1, 5).Select(i => Find("Level" + i).GetComponent<CareerLevelSetup>().levelID));
        Assert.Equal("menuImg", Texture(Find("Background")));
        GameObject next = Find("Level4"), locked = Find("Level5");
        Assert.Equal(("unlock", "lvlBG", "4"), (next.GetComponent<MeshRenderer>().material.name, Texture(next), next.transform.Find("Label-name").GetComponent<TextMesh>().text));
        Assert.True(next.GetComponent<BoxCollider>().enabled && next.GetComponent<HeartBeatAnimationEffect>().enabled);
        Assert.NotEqual(1f, next.transform.localScale.x);
        Assert.False(Find("Level3").GetComponent<HeartBeatAnimationEffect>().enabled);
        Assert.Equal(("lock", "lvlLock", "20/25"), (locked.GetComponent<MeshRenderer>().material.name, Texture(locked), locked.transform.Find("Requirement").GetComponent<TextMesh>().text));
        Assert.Equal(Color.white, locked.transform.Find("Label-name").GetComponent<TextMesh>().color);
        Assert.False(locked.GetComponent<BoxCollider>().enabled || locked.transform.Find("ribbon").gameObject.activeSelf);
        Assert.Equal(("star", "starEmpty"), (Texture(Find("star 1")), Texture(Find("star 1").transform.GetChild(0).gameObject)));
    }

    [Theory]
    [InlineData(20, "3332-", 3)]
    [InlineData(12, "333--", 2)]
    [InlineData(10, "331--", 2)]
    [InlineData(0, "0----", 0)]
    public void StarsAreWhatTotalStarExceedsEachRequirementByUpToThree(int totalStar, string stars, int advance)
    {
        PlayerPrefs.SetInt("totalStar", totalStar);
        Open("LevelSelection-c#");

        // A hidden ribbon counts as "-"; otherwise the count is the enabled renderers whose object
        // name starts with "star".
        string shown = string.Concat(Enumerable.Range(1, 5).Select(i => Find("Level" + i).transform.Find("ribbon")).Select(ribbon =>
            !ribbon.gameObject.activeSelf ? "-" : ribbon.GetComponentsInChildren<MeshRenderer>().Count(r => r.enabled && r.gameObject.name.StartsWith("star")).ToString()));
        // userLevelAdvance is a static on CareerMapManager and is read directly after the map
        // opens.
        Assert.Equal((stars, advance), (shown, CareerMapManager.userLevelAdvance));
    }
}
