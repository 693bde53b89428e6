using UnityEngine;

/// <summary>
/// An order on screen: its price and the food id number of each layer.
/// </summary>
public class ProductManager : MonoBehaviour
{
    public int price;
    public int[] ingredientsIDs;

    public void InitList(short size)
    {
        ingredientsIDs = new int[size];
    }
}
