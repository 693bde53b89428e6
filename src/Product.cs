using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A product record: the food ids of its layers in stack order, and its price.
/// </summary>
public class Product
{
    public int Id;
    public int Price;
    public List<string> Layers = new List<string>();

    public short ReturnLayerSize()
    {
        return (short) Layers.Count;
    }

    public string ReturnLayerId(short id)
    {
        return Layers[id];
    }
}
