using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Order of use is create, then load, then show. After DestroyBannerView, the banner must be
	/// loaded again before it can be shown.
	/// </summary>
	interface IGoogleMobileAdsBannerClient
	{
		/// <summary>
		/// Creates a banner.
		/// </summary>
		/// <param name="adUnitId">Your Android only ad unit ID.</param>
		/// <param name="adSize">Your banner size.</param>
		/// <param name="position">A <see cref="AdPosition"/>.</param>
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

		/// <summary>
		/// Requests a banner ad.
		/// </summary>
		/// <param name="request">A <see cref="AdRequest"/>.</param>
		void LoadAd(AdRequest request);

		/// <summary>
		/// Shows the banner ad.
		/// </summary>
		void ShowBannerView();

		/// <summary>
		/// Hides the banner ad. Use <c>ShowBannerView()</c> to show it again. Loading new ads will,
		/// by default, cause ads to be shown.
		/// </summary>
		void HideBannerView();

		/// <summary>
		/// Destroys the banner ad. <c>LoadAd(AdRequest)</c> must be called before showing again.
		/// </summary>
		void DestroyBannerView();
	}
}
