namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface defining the resolution possibilities for releasing
    /// an Custom (developer-defined) in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product identifier of the product in question.
        /// </summary>
        /// <value>
        /// The product identifier of the product in question.
        /// </value>
        string ProductId { get; }

        /// <summary>
        /// Records the resolution of the in-app purchase intent.
        /// </summary>
        /// <param name="resolution">The resolution of the in-app purchase.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
