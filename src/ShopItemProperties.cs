/*
 * Shows one shop item's price and buy state: LateUpdate keeps writing the price into the tag until
 * BuyThis swaps the buy controls for a purchased marker and stops that refresh. SetTexture picks
 * the button look and price color from the saved money.
 */
using UnityEngine;

public class ShopItemProperties : MonoBehaviour {

    public int itemIndex;
    public int itemPrice;
    public GameObject priceTag;

    /// <summary>
    /// Index 0 is the unaffordable look and index 1 the affordable one.
    /// </summary>
    public Material[] buttonMaterial = new Material[2];

    private bool _triger = true;

    private void LateUpdate()
    {
        if (_triger)
            priceTag.GetComponent<TextMesh>().text = string.Empty + itemPrice;
    }

    public void SetTexture()
    {
        transform.Find("button").GetComponent<MeshRenderer>().material = buttonMaterial[0];
        priceTag.GetComponent<TextMesh>().color = Color.red;

        // Money equal to the price counts as affordable, so 100 buys a 100 item.
        if (PlayerPrefs.GetInt(NamesOfPlayerPrefs.Money) >= itemPrice)
        {
            transform.Find("button").GetComponent<MeshRenderer>().material = buttonMaterial[1];
            priceTag.GetComponent<TextMesh>().color = Color.white;
        }
    }

    public void BuyThis()
    {
        transform.Find("coin").gameObject.SetActive(false);
        transform.Find("button").gameObject.SetActive(false);
        transform.Find("buy").gameObject.SetActive(false);
        transform.Find("Label-Price").gameObject.SetActive(false);
        transform.Find("Bougth").gameObject.SetActive(true);
        // Stops LateUpdate from rewriting the hidden price tag.
        _triger = false;
    }
}
