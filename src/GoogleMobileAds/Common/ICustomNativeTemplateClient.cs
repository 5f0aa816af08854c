using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
  /// <summary>
  /// Wraps one loaded custom native ad. Text and image assets are looked up by string key, and
  /// GetAvailableAssetNames lists the valid keys.
  /// </summary>
  public interface ICustomNativeTemplateClient
  {

    /// <summary>
    /// Returns the template id associated with this custom native ad.
    /// </summary>
    /// <returns>The template identifier.</returns>
    string GetTemplateId();

    /// <summary>
    /// Returns the MIME and binary data associated with the given key as a byte array.
    /// </summary>
    byte[] GetImageByteArray(string key);

    /// <summary>
    /// Returns all available assetNames not including CustomTemplateId.
    /// </summary>
    List<string> GetAvailableAssetNames();

    /// <summary>
    /// Returns the string asset associated with the given key.
    /// </summary>
    /// <returns>The text.</returns>
    /// <param name="key">Key.</param>
    string GetText(string key);

    /// <summary>
    /// This method tells the Google Mobile Ads SDK that a click has occurred on the
    /// asset corresponding to the passed asset name.
    /// The Google Mobile Ads SDK will then process the click, performing actions like opening a
    /// browser intent for potential clicks.
    /// </summary>
    /// <param name="assetName">Asset name.</param>
    void PerformClick(string assetName);

    /// <summary>
    /// This method tells the Google Mobile Ads SDK that an impression has occurred on
    /// the underlying ad.
    /// </summary>
    void RecordImpression();
  }
}
