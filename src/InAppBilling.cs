using UnityEngine;
using System.Globalization;

/// <summary>
/// The shop's billing data: the five packs' prices, in pack order, announced with
/// eBillingDataUpdate. Nothing in the game buys, so there is no purchase.
/// </summary>
public class InAppBilling : MonoBehaviour
{
    public static string eBillingDataUpdate = "eBillingDataUpdate";
    public static string[] skuDetails;

    void Start()
    {
        float[] prices = { mStoreInventory.SHOP_PACK_0_PRICE, mStoreInventory.SHOP_PACK_1_PRICE, mStoreInventory.SHOP_PACK_2_PRICE, mStoreInventory.SHOP_PACK_3_PRICE, mStoreInventory.SHOP_PACK_4_PRICE };
        skuDetails = System.Array.ConvertAll(prices, price => "$" + price.ToString("0.00", CultureInfo.InvariantCulture));
        EventManager.SetEvent(eBillingDataUpdate, null);
    }
}
