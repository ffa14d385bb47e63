/*
 * Shows one product's price string, picked by indx from InAppBilling.skuDetails, and refreshes it
 * when enabled and when billing data updates.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPrice : MonoBehaviour {

    public int indx;

    Text text;
    // Use this for initialization
    void Start () 
    {
        text = GetComponent<Text>();
        EventManager.Subscribe(InAppBilling.eBillingDataUpdate, OnBillingDataUpdate);
    }

    void OnEnable()
    {
        // Fetched here too, because OnEnable runs before Start on first activation.
        text = GetComponent<Text>();
        if (InAppBilling.skuDetails != null)
            text.text = InAppBilling.skuDetails[indx];
    }

    void OnBillingDataUpdate(object arg)
    {
        // Skipped until both the label and the price data exist.
        if(text != null && InAppBilling.skuDetails != null)
            text.text = InAppBilling.skuDetails[indx];
    }

    void OnDestroy()
    {
        EventManager.Unsubscribe(InAppBilling.eBillingDataUpdate, OnBillingDataUpdate);
    }
}
