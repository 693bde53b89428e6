using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One shop tab: the items an upgradable object can show, the default first.
/// </summary>
public class TabInfo
{
    public List<Item> ItemList = new List<Item>();

    /// <summary>
    /// The controller of the item with this sprite, or null when the tab has none.
    /// </summary>
    public ItemController FindItemController(string spriteName)
    {
        Item item = ItemList.Find(i => i.SpriteName == spriteName);
        return item == null ? null : new ItemController {Item = item};
    }
}
