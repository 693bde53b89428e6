using UnityEngine;

/// <summary>
/// The drink maker: statusMat 0 is its light off, 1 its light green.
/// </summary>
public class CoffeeMakerController : MonoBehaviour
{
    public Material[] statusMat = new Material[2];
}
