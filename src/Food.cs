/*
 * Plain data record for a food: id, processor tag, modify flag, item ids and layer numbers.
 */
using UnityEngine;
using System.Collections.Generic;

public class Food
{
    public string Id;
    public bool IsModifying;
    public string ProcessorTag;
    public List<string> ModifyItemIds = new List<string>();
    public List<int> Layer = new List<int>();
}
