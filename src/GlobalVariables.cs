/*
 * Holds scene-wide shop settings edited in the Unity inspector: the root game folder, sound clips,
 * upgradable and static background object lists, shop sprite names and the resource paths built
 * from them. ShopDirectoryNames turns MainGameDirectory plus its own folder segments into full
 * paths. It does this on Awake, and again when the _updateSymbolicLinks toggle is ticked while the
 * game runs. Tab info lives in a static list that every instance shares.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GlobalVariables : MonoBehaviour
{
    [Header("Directories")]
    public string MainGameDirectory = "indian";

    [Header("Sound effects")]
    public SFX SoundEffects;

    [Header("Background Objects")]
    public List<ListOfObjects> UpgradableObjects;
    public List<ListOfStaticObjects> StaticObjects;
    public ShopDirectoryNames DirectoryNames;

    [Header("Static spriteNames")]
    public ShopStaticSpriteNames StaticSpriteNames;

    [Header("Refresh values")]
    [SerializeField] private bool _updateSymbolicLinks;

    /// <summary>
    /// Static, so one list is shared by all instances and reachable without a reference; it stays
    /// null until SetTabInfo is called.
    /// </summary>
    public static List<TabInfo> TabInfo = null;

    public void Awake()
    {
        // Awake runs before any Start, so scripts that read the paths from Start get built values.
        DirectoryNames.UpdateDirectories(MainGameDirectory);
    }

    public void Update()
    {
        // The flag works as a one-shot button: ticking it in the inspector rebuilds the paths on
        // the next frame, and clearing it stops the rebuild from repeating every frame.
        if (_updateSymbolicLinks)
        {
            DirectoryNames.UpdateDirectories(MainGameDirectory);
            _updateSymbolicLinks = false;
        }
    }

    public static void SetTabInfo(List<TabInfo> tabInfo)
    {
        // Stores the caller's list reference, so later changes the caller makes to that list show
        // through TabInfo.
        TabInfo = tabInfo;
    }
}

[Serializable]
public class ShopStaticSpriteNames
{
    public string Lock = "lock";
    public string Overshadow = "overshadow";
    public string NewBg = "new-bg";
    public string NewText = "new_text";

    public string PriceActive = "price active";
    public string PriceInactive = "price inactive";
    
    public string TabIconTableInactive = "inactive lentele ikonoms";
    public string TabIconTableActive = "active lentele ikonoms";

    public string TableInactive = "pirkti lentele";
    public string TableActive = "naudojama lentele";
}

[Serializable]
public class ShopDirectoryNames
{
    [Header("Symbolic link")]
    public string MainDirectory;
    public string IconsDirectory;
    public string TabsIconDirectory;
    public string SpriteDirectory;
    public string StaticSpriteDirectory;

    [Header("Directory Names")]
    [SerializeField] private string mainDirectory = "Shop";
    [SerializeField] private string iconsDirectory = "icons";
    [SerializeField] private string tabIconsDirectory = "tabs icon";
    [SerializeField] private string spriteDirectory = "Upgradable";
    [SerializeField] private string staticSpriteDirectory = "Static";

    public void UpdateDirectories(string mainGameDirectory)
    {
        // Every other path is built from MainDirectory, so it must be assigned first; with the
        // defaults and "indian", IconsDirectory becomes "indian/Shop/icons".
        MainDirectory = $"{mainGameDirectory}/{mainDirectory}";
        IconsDirectory = $"{MainDirectory}/{iconsDirectory}";
        TabsIconDirectory = $"{MainDirectory}/{tabIconsDirectory}";
        SpriteDirectory = $"{MainDirectory}/{spriteDirectory}";
        StaticSpriteDirectory = $"{MainDirectory}/{staticSpriteDirectory}";
    }
}

[Serializable]
public class SFX
{
    public AudioClip CashRegister;
    public AudioClip Tap;
}

[Serializable]
public class ListOfObjects
{
    public string ObjectName;
    /// <summary>
    /// Hidden from the inspector, so any value here has to be assigned by code.
    /// </summary>
    [HideInInspector] public ItemController NowUsingItemController;
    public List<GameObject> objects;
}

[Serializable]
public class ListOfStaticObjects
{
    public string SpriteName;
    public List<GameObject> objects;
}

public static class NamesOfPlayerPrefs
{
    /// <summary>
    /// Key strings for PlayerPrefs entries.
    /// </summary>
    public static string Money = "PlayerMoney";
    public static string Unlocked = "Unlocked";
}
