using UnityEngine;

/// <summary>
/// Controls the shop item that an upgradable object uses now.
/// </summary>
public class ItemController
{
    public Item Item;
}
