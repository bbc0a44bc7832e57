// Stand-in for the billing service (not rebuilt): every purchase answers unpaid
// (listener.PurchaseFailed). Nothing here can make it answer paid; a test that needs a paid
// answer calls the game's PurchaseSuccessful itself.
using UnityEngine;

[System.Serializable]
public class SKU
{
    public string ID;
}

public class GSSInAppPurchases : MonoBehaviour
{
    public static GSSInAppPurchases instance;

    /// <summary>
    /// Product ids, set in the scene.
    /// </summary>
    public SKU[] SKUS;

    void Awake()
    {
        instance = this;
    }

    public static void PurchaseItem(string sku, LORLETIXInAppPurchases listener)
    {
        Debug.Log("Billing: purchase " + sku + " not paid");
        if (listener != null)
            listener.PurchaseFailed(sku);
    }
}
