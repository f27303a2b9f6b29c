using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface that represents an action to be taken when receiving a
    /// notification relating to the result of an in-app purchase with the
    /// default processor.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Called when an in-app purchase is acknowledged by the PlayStore or AppStore.
        /// </summary>
        /// <param name="result">
        /// A description of the result of an in-app purchase to unlock a consumable.
        /// </param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Verifies if the ProductId is valid.
        /// </summary>
        /// <returns>
        /// bool value-True if success and False otherwise.
        /// </returns>
        /// <param name="sku">
        /// The product ID to be verified.
        /// </param>
        bool IsValidPurchase(string sku);

        /// <value>
        /// The Android PublicKey as present in Google Developer Console
        /// </value>
        /// <returns>
        /// The Android PublicKey
        /// </returns>
        string AndroidPublicKey { get; }
    }
}
