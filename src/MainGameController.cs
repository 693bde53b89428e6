using UnityEngine;

/// <summary>
/// Holds the kitchen's customers.
/// </summary>
public class MainGameController : MonoBehaviour
{
    public GameObject[] customers;
    public int customersAtOnce = 3;

    /// <summary>
    /// A level stored with oneCostumer 1 serves one customer at a time.
    /// </summary>
    public void CutomerSize()
    {
        if (PlayerPrefs.GetInt("oneCostumer", 0) == 1)
        {
            customersAtOnce = 1;
        }
    }
}
