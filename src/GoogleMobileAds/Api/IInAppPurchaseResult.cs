namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface defining the attributes of an In-App Purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product identifier of the product in question.
        /// </summary>
        /// <value>
        /// The product identifier of the product in question.
        /// </value>
        string ProductId { get; }

        /// <summary>
        /// Finishes the purchase i.e acknowledges the purchase.
        /// </summary>
        void FinishPurchase();
    }
}
