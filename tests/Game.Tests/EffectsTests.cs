/*
 * Opens the game and menu scenes and checks effect, screen-fitting, shop and preset scripts. Each
 * test steps frames with Host.Step and then reads transforms, materials, particle systems and the
 * GUI calls the GUI class records. Private members (CFX_InspectorHelp.Unlock,
 * GlobalVariables._updateSymbolicLinks) are reached through reflection to trigger their behaviour.
 * Screen size and PlayerPrefs are set before Open so that scene start-up sees them.
 */
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class EffectsTests : GameTest
{
    [Fact]
    public void EffectsAnimateAndGoAway()
    {
        Open("Game-c#");
        GameObject steam = Find("DrinkSteam"), coins = Find("CoinBurst"), text = Find("MoneyText"), bubble = Find("Bubble");
        // GameObject.Find returns null for EmptyEffect, so it is absent or inactive after Open's
        // extra frame, while CoinBurst is still there.
        Assert.Null(Find("EmptyEffect"));
        Assert.NotNull(coins);
        var bubbles = bubble.GetComponent<bubbleController>();
        // The bubble is tied to a customer. With angryLevel 1, ChangeState shows only the second
        // of its three children, which is checked 23 frames later.
        bubbles.customer = Find("Customer-0").transform;
        bubbles.angryLevel = 1;
        bubbles.ChangeState();
        text.GetComponent<TextMeshController>().start();
        Host.Step(23);
        Assert.Equal(new[] { false, true, false }, new[] { 0, 1, 2 }.Select(i => bubble.transform.GetChild(i).gameObject.activeSelf));
        Assert.Equal(new Vector3(-10.618224f, -14.002683f, 0), bubble.transform.position);
        // The scale is rounded to three places so float noise does not matter; after 23 frames it
        // is 2.035.
        Assert.Equal(("+50", 2.035f), (text.GetComponent<TextMeshPro>().text, (float)System.Math.Round(text.transform.localScale.x, 3)));
        Assert.True(Find("GrillSmoke").GetComponent<ParticleSystem>().IsAlive());
        Host.Step(90);
        // After 90 more frames both the face and outline alpha reach 0, so their sum is 0.
        Assert.Equal(0, text.GetComponent<TextMeshPro>().faceColor.a + text.GetComponent<TextMeshPro>().outlineColor.a);
        Assert.False(steam.activeSelf);
        // At 113 frames the bubble is gone but the smoke still exists; the smoke and the money
        // text are gone after 60 more.
        Assert.Null(Find("Bubble"));
        Assert.NotNull(Find("GrillSmoke"));
        Host.Step(60);
        Assert.Null(Find("GrillSmoke"));
        Assert.Null(Find("MoneyText"));

        Open("Menu-c#");
        Host.Step(60);
        Assert.Equal(91.5f, Find("Sun").transform.eulerAngles.z, 1);
        // 61 counts Open's final frame plus the 60 stepped here, so the expected offset is 61 × 5
        // / 60 ≈ 5.083.
        Assert.Equal(61 * 5f / 60, Find("Water").GetComponent<MeshRenderer>().material.offsets["_MainTex"].y, 3);
        var help = Object.FindObjectOfType<CFX_InspectorHelp>();
        // Unlock is private, so it is invoked through reflection with NonPublic and Instance
        // binding flags.
        typeof(CFX_InspectorHelp).GetMethod("Unlock", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(help, null);
        Assert.False(help.Locked);
    }

    [Fact]
    public void ShurikenThreadFixRestartsTheSystemsAFrameAfterEnable()
    {
        Open("Game-c#");
        GameObject steam = Find("DrinkSteam");
        steam.SetActive(false);
        steam.SetActive(true);
        // Right after being re-enabled, the ParticleSystem is neither playing nor alive; it only
        // restarts once a frame has passed.
        Assert.False(steam.GetComponent<ParticleSystem>().isPlaying || steam.GetComponent<ParticleSystem>().IsAlive());
        Host.Step();
        Assert.True(steam.GetComponent<ParticleSystem>().isPlaying && steam.GetComponent<ParticleSystem>().IsAlive());
    }

    [Fact]
    public void ScreenHelpersFitTheScreen()
    {
        // Set before Open so the camera fitting reads a 4:3 screen. The expected 6.67 equals 5 ×
        // (16/9) ÷ (4/3), the size at 1920×1080 scaled by the change of aspect ratio.
        Screen.width = 1024;
        Screen.height = 768;
        Open("Menu-c#");
        Host.Step(120);
        Assert.Equal(6.67f, Find("Main Camera").GetComponent<Camera>().orthographicSize, 2);
        Assert.Equal(60, Application.targetFrameRate);
        // GUI.drawn records the drawn labels; 16.7 ms is 1000 / 60 at the target frame rate.
        Assert.Equal(("16.7 ms (60 fps)", 15), (GUI.drawn[0].text, GUI.drawn[0].style.fontSize));
        Assert.Equal(new Color(0, 1, 0), GUI.drawn[0].style.normal.textColor);
        // Setting update makes Scaler reposition WindowTarget during the next frames; x is rounded
        // because it is not exact.
        Object.FindObjectOfType<Scaler>().update = true;
        Host.Step(2);
        Vector3 moved = Find("WindowTarget").transform.position;
        Assert.Equal((0.333f, -0.25f, 2f), ((float)System.Math.Round(moved.x, 3), moved.y, moved.z));

        Screen.width = 1920;
        Screen.height = 1080;
        Open("Game-c#");
        Assert.Equal(5f, Find("Main Camera").GetComponent<Camera>().orthographicSize);
    }

    [Fact]
    public void ShopItemShowsItsPriceAndBuysAndPathsAreBuilt()
    {
        Open("Menu-c#");
        var item = Object.FindObjectOfType<ShopItemProperties>();
        GameObject label = Find("Label-Price");
        item.SetTexture();
        // With PlayerMoney unset, a 300 price shows the cant-buy material and a red label. Setting
        // money to 300 switches to buy and white, so an equal amount is enough.
        Assert.Equal(("300", "cant-buy", Color.red), (label.GetComponent<TextMesh>().text, Find("button").GetComponent<MeshRenderer>().material.name, label.GetComponent<TextMesh>().color));
        PlayerPrefs.SetInt("PlayerMoney", 300);
        item.SetTexture();
        Assert.Equal(("buy", Color.white), (Find("button").GetComponent<MeshRenderer>().material.name, label.GetComponent<TextMesh>().color));
        // After BuyThis, changing itemPrice and stepping a frame leaves the label at 300. Of the
        // five listed objects, only Bougth can still be found.
        item.BuyThis();
        item.itemPrice = 10;
        Host.Step();
        Assert.Equal("300", label.GetComponent<TextMesh>().text);
        Assert.Equal(new[] { "Bougth" }, new[] { "coin", "button", "buy", "Label-Price", "Bougth" }.Where(n => Find(n) != null));

        var global = Object.FindObjectOfType<GlobalVariables>();
        Assert.Equal(("indian/Shop", "indian/Shop/icons", "indian/Shop/Upgradable"), (global.DirectoryNames.MainDirectory, global.DirectoryNames.IconsDirectory, global.DirectoryNames.SpriteDirectory));
        // Changing the root directory and setting the private refresh flag rebuilds every path
        // under "other" on the next frame and clears the flag.
        global.MainGameDirectory = "other";
        FieldInfo refresh = typeof(GlobalVariables).GetField("_updateSymbolicLinks", BindingFlags.NonPublic | BindingFlags.Instance);
        refresh.SetValue(global, true);
        Host.Step();
        Assert.Equal(("other/Shop/tabs icon", false), (global.DirectoryNames.TabsIconDirectory, (bool)refresh.GetValue(global)));
    }

    [Fact]
    public void PresetsStoreTheirValuesTheLaterWinning()
    {
        // Presets are stored before the menu opens. Level14 wins over Level7 (userLevelAdvance 14,
        // totalStar 42 = 14 × 3), Page3 over Page2 gives BookPageUnlocked 2, and Clear wipes
        // "kept" so it reads empty.
        PlayerPrefs.SetInt("Clear", 1);
        PlayerPrefs.SetInt("Level7", 1);
        PlayerPrefs.SetInt("Level14", 1);
        PlayerPrefs.SetInt("Page2", 1);
        PlayerPrefs.SetInt("Page3", 1);
        PlayerPrefs.SetString("kept", "no");
        Open("Menu-c#");
        Assert.Equal((14, 42, 2, ""), (PlayerPrefs.GetInt("userLevelAdvance"), PlayerPrefs.GetInt("totalStar"), PlayerPrefs.GetInt("BookPageUnlocked"), PlayerPrefs.GetString("kept")));
    }
}
