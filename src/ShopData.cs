using UnityEngine;

/// <summary>
/// A shop item record.
/// </summary>
public class ShopData
{
    public int Id;
    public string Name;
    public int Price;
    public string Text;
}
