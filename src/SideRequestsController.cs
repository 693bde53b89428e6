using UnityEngine;

/// <summary>
/// A drink on the counter; sideReqID starts at 1.
/// </summary>
public class SideRequestsController : MonoBehaviour
{
    public int sideReqID;
    public bool needsProcess;
    public string processorTag;
}
