using UnityEngine;

/// <summary>
/// A customer; customerMoods holds the three mood materials.
/// </summary>
public class CustomerController : MonoBehaviour
{
    public short id;
    public int customerPatience;
    public bool generated;
    public Material[] customerMoods = new Material[3];
}
