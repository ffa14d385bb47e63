using UnityEngine;

using GoogleMobileAds.Api;

public class adMobADS : MonoBehaviour
{
    BannerView bannerView;


    void Start()
    {
        EventManager.Subscribe(InAppBilling.eBillingDataUpdate, OnBillingDataUpdate);
        if (PlayerData.isAds)
        {
            RequestBanner();
            if (bannerView != null)
                bannerView.Show();
        }
    }

    private void OnBillingDataUpdate(object arg)
    {
        if(bannerView != null)
        {
            if (PlayerData.isAds)
                bannerView.Show();
            else
                bannerView.Hide();
        }
    }

    private void OnDestroy()
    {
        EventManager.Unsubscribe(InAppBilling.eBillingDataUpdate, OnBillingDataUpdate);
        if (bannerView != null)
            bannerView.Destroy();
    }

  private void RequestBanner()
  {
    // Create a 320x50 banner at the top of the screen.

    #if UNITY_ANDROID
        string adUnitId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
    #elif UNITY_IOS
        string adUnitId = "INSERT_IOS_BANNER_AD_UNIT_ID_HERE";
    #else
        string adUnitId = "unexpected_platform";
    #endif

    // Create an empty ad request.
    AdRequest request = new AdRequest.Builder().Build();
    
    bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);

    // Load the banner with the request.
    bannerView.LoadAd(request);
  }
}
