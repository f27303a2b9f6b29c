namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender values used for ad targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Explicit values fix each gender's serialized number.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
