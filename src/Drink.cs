/*
 * Plain data record for a drink: id, processor tag, modify flag and item ids.
 */
using UnityEngine;
using System.Collections.Generic;

public class Drink
{
    public string Id;
    public bool IsModifying;
    public string ProcessorTag;
    public List<string> ModifyItemIds = new List<string>();
}
