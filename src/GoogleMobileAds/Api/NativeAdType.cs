namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a native ad type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom native template ad.
        /// </summary>
        CustomTemplate
    }
}
