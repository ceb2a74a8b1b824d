// Stand-in for the Google Mobile Ads plugin's classes that the game calls, not the plugin itself:
// no network and no ads. A Show on a loaded ad that is not destroyed writes one line to the console.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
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

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class BannerView
    {
        readonly AdPosition position;
        bool loaded, destroyed;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public void Show()
        {
            if (loaded && !destroyed)
            {
                Console.WriteLine("banner shown at " + position);
            }
        }

        /// <summary>
        /// Nothing is drawn, so there is nothing to take down.
        /// </summary>
        public void Hide()
        {
        }

        public void Destroy()
        {
            destroyed = true;
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public void Show()
        {
            if (loaded)
            {
                Console.WriteLine("interstitial shown");
            }
        }
    }
}
