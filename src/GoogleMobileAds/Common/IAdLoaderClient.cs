using System;

namespace GoogleMobileAds.Common {
  /// <summary>
  /// LoadAd returns nothing. Results arrive only through the two events, so subscribe before
  /// calling it.
  /// </summary>
  public interface IAdLoaderClient {

    // Occurs when an ad loader fails to load.
    event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs>
        OnAdFailedToLoad;

    // Occurs when a Custom Native Template ad is loaded.
    event EventHandler<GoogleMobileAds.Api.CustomNativeEventArgs>
        OnCustomNativeTemplateAdLoaded;

    // Loads an ad.
    void LoadAd(GoogleMobileAds.Api.AdRequest request);
  }
}
