using UnityEngine;

/// <summary>
/// A main menu ad entry; lower Priority values come first.
/// </summary>
public class MainMenuAdData
{
    public int Id;
    public int StartSession;
    public int FirstShowTime;
    public int NextShowIn;
    public int Priority;
    public string BundleId;
}
