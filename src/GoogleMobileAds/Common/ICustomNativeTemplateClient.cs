using System.Collections.Generic;

namespace GoogleMobileAds.Common {
  /// <summary>
  /// A loaded custom native template ad. Keys for GetText and GetImageByteArray come from
  /// GetAvailableAssetNames, and images are returned as raw bytes.
  /// </summary>
  public interface ICustomNativeTemplateClient {

    // Returns the ID of the template that was used to create this ad.
    string GetTemplateId();

    // Returns the image asset with the given key.
    byte[] GetImageByteArray(string key);

    // Returns a list of available asset names.
    List<string> GetAvailableAssetNames();

    // Returns the string asset for the given key.
    string GetText(string key);

    // Performs the click action for the asset with the given asset name.
    void PerformClick(string assetName);

    // Records an impression, indicating that the ad has been viewed.
    void RecordImpression();
  }
}
