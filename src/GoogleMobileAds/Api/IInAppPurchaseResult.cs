using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Result of one ad-driven purchase, identified by ProductId.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Must be called via the UI thread to complete the purchase.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// purchased product id.
        /// </summary>
        String ProductId { get; }
    }
}
