namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface that represents an action to be taken when receiving a
    /// notification relating to the result of an in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Called when an in-app purchase request is received.  This initiates the
        /// process for resolving a purchase intent.
        /// </summary>
        /// <param name="purchase">
        /// A description of the intended in-app purchase to unlock a consumable.
        /// </param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
