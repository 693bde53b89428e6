using UnityEngine;

/// <summary>
/// A food on the counter. processerMat holds one material per modify id.
/// </summary>
public class IngredientsController : MonoBehaviour
{
    public short factoryID;
    public bool needsProcess;
    public string processorTag;
    public Material[] processerMat = new Material[2];
}
