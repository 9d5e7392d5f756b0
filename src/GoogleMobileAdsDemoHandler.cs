/*
 * Accepts a purchase only when its SKU matches an entry in validSkus exactly, using a
 * case-sensitive comparison; AndroidPublicKey returns null on every call.
 */
using UnityEngine;

public class GoogleMobileAdsDemoHandler : MonoBehaviour
{
    // A demo store SKU for an android subscription
    private readonly string[] validSkus = { "android.test.purchased" };

    public string AndroidPublicKey
    {
        get
        {
            return null;
        }
    }

    public bool IsValidPurchase(string sku)
    {
        foreach (string validSku in validSkus)
        {
            if (sku == validSku)
            {
                return true;
            }
        }

        return false;
    }
}
