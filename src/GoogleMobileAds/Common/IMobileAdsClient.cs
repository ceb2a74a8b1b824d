namespace GoogleMobileAds.Common {
  /// <summary>
  /// Platform-side SDK entry point. Initialize takes the app ID, and the other calls set app-wide
  /// audio and pause behavior.
  /// </summary>
  public interface IMobileAdsClient {

    // Initialize the Google Mobile Ads SDK.
    void Initialize(string appId);

    // Set the global app volume.
    void SetApplicationVolume(float volume);

    // Mute all app volume.
    void SetApplicationMuted(bool muted);

    // Sets whether the app should pause on background while an ad is
    // open.
    void SetiOSAppPauseOnBackground(bool pause);
  }
}
