using UnityEngine;

/// <summary>
/// On CareerController: how far the player has advanced on the career map.
/// </summary>
public class CareerMapManager : MonoBehaviour
{
    public static int userLevelAdvance;

    public void SetLevel()
    {
        userLevelAdvance = PlayerPrefs.GetInt("userLevelAdvance", 0);
    }
}
