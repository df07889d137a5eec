using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Create the ad, load a request, and show only once IsLoaded returns true.
	/// </summary>
	interface IGoogleMobileAdsInterstitialClient
	{
		/// <summary>
		/// Create an interstitial.
		/// </summary>
		/// <param name="adUnitId">Your Android only interstitial ad unit ID.</param>
		void CreateInterstitialAd(string adUnitId);

		/// <summary>
		/// Requests an interstitial ad.
		/// </summary>
		/// <param name="request">A <see cref="AdRequest"/>.</param>
		void LoadAd(AdRequest request);

		/// <summary>
		/// Determines whether this instance is loaded.
		/// </summary>
		/// <returns><c>true</c> if this instance is loaded; otherwise, <c>false</c>.</returns>
		bool IsLoaded();

		/// <summary>
		/// Shows the interstitial ad.
		/// </summary>
		void ShowInterstitial();

		/// <summary>
		/// Ends this interstitial. A new one needs CreateInterstitialAd and LoadAd again.
		/// </summary>
		void DestroyInterstitial();

		/// <summary>
		/// <para>
		/// Allows for the app to validate an InAppPurchase purchased via an Adds imprssion.
		/// See developer documentation for further details.
		/// </para>
		/// <param name="listener">Implemenentation of IInAppPurchaseListener to be invoked.</param>
		/// <param name="androidPublicKey">
		/// An base64-encoded RSA public key. See developer documentation for how to retreive it.
		/// </param>
		/// </summary>
		void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
	}
}
