using UnityEngine;

/// <summary>
/// The trash bin: state 0 is the shown texture, state 1 the other one.
/// </summary>
public class TrashBinController : MonoBehaviour
{
    public Texture2D[] state = new Texture2D[2];
}
