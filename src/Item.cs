using UnityEngine;

/// <summary>
/// A shop item, named by its sprite under the shop's sprite directory.
/// </summary>
public class Item
{
    public string SpriteName;
}
