namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An enumeration of the possible in-app purchase result types.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Order gives the implicit values 0 to 3.
        /// </summary>
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}
