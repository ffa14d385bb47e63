// Stand-in for the Google Mobile Ads library: an ad service, so a banner only prints what it is
// told.
using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Only prints here; the real LoadAd fetches an ad over the network and reports the result
    /// through events.
    /// </summary>
    public enum AdSize
    {
        Banner
    }

    public enum AdPosition
    {
        Top
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        private readonly string name;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            name = adSize + " ad " + adUnitId + " at the " + position.ToString().ToLower();
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("load " + name);
        }

        public void Show()
        {
            Console.WriteLine("show " + name);
        }

        public void Hide()
        {
            Console.WriteLine("hide " + name);
        }

        public void Destroy()
        {
            Console.WriteLine("destroy " + name);
        }
    }
}
