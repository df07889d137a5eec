using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// App-side hooks for purchases made through an ad. IsValidPurchase accepts or rejects the sku,
    /// and AndroidPublicKey supplies the key used for validation.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Denotes result of purchasing an InAppPurchase.
        /// See OnPurchaseResult for more details.
        /// </summary>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Used to verify sku of InAppPurchase completed via AdMobs Adds SDK.
        /// </summary>
        /// <param name="sku">ProductId of InAppPurchase completed via an Ads impression.</param>
        bool IsValidPurchase(String sku);

        /// <summary>
        /// Used for InAppPurchase validation.
        /// See developer documentation for details on retreiving this public key.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
