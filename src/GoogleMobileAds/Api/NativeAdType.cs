namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies the native custom template ad types that an AdLoader can request.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Native custom template ad.
        /// </summary>
        CustomTemplate
    }
}
