using UnityEngine;

/// <summary>
/// Draws an order's enabled layers in stack order: each one a step above the one below it.
/// </summary>
public class OrderLayerFix : MonoBehaviour
{
    public int baseSortingOrder = 10;

    public void OrderFix()
    {
        int order = baseSortingOrder;
        foreach (Transform layer in transform)
        {
            MeshRenderer meshRenderer = layer.GetComponent<MeshRenderer>();
            if (meshRenderer != null && meshRenderer.enabled)
            {
                meshRenderer.sortingOrder = order++;
            }
        }
    }
}
