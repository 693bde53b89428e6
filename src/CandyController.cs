using UnityEngine;

/// <summary>
/// The candy jar; candyGO is the hidden candy copy.
/// </summary>
public class CandyController : MonoBehaviour
{
    public GameObject candyGO;
}
