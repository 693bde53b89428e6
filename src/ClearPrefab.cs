/*
 * Writes saved progress into PlayerPrefs at scene start, based on flags set in the Inspector, so
 * play can begin at a chosen level or book page.
 */
using UnityEngine;

public class ClearPrefab : MonoBehaviour
{
    public bool Clear;
    public bool Level7, Level10, Level14, Level20;
    public bool Page2, Page3;

    private void Start()
    {
        // Deleting runs first, so any flags below write into an empty store.
        if (Clear)
        {
            PlayerPrefs.DeleteAll();
        }
        if (Level7)
        {
            PlayerPrefs.SetInt("userLevelAdvance", 7);
            PlayerPrefs.SetInt("totalStar", 18);
        }
        if (Level10)
        {
            PlayerPrefs.SetInt("userLevelAdvance", 10);
            PlayerPrefs.SetInt("totalStar", 27);
        }
        if (Level14)
        {
            PlayerPrefs.SetInt("userLevelAdvance", 14);
            PlayerPrefs.SetInt("totalStar", 42);
        }
        // The checks run in order, so if several flags are set the last one wins: Level20
        // overrides Level7, and Page3 overrides Page2.
        if (Level20)
        {
            PlayerPrefs.SetInt("userLevelAdvance", 20);
            PlayerPrefs.SetInt("totalStar", 57);
        }
        if (Page2)
        {
            PlayerPrefs.SetInt("BookPageUnlocked", 1);
        }
        if (Page3)
        {
            PlayerPrefs.SetInt("BookPageUnlocked", 2);
        }
    }
}
