using UnityEngine;

/// <summary>
/// A win screen ad entry; lower Priority values come first.
/// </summary>
public class WinScreenAdData
{
    public int Id;
    public int ShowRate;
    public int Priority;
    public string BundleId;
}
