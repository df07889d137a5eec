namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Interface for <code>AdListener</code> events.
	/// </summary>
	interface IAdListener
	{
		/// <summary>
		/// Called when an ad is received.
		/// </summary>
		void FireAdLoaded();

		/// <summary>
		/// Called when an ad request failed.
		/// </summary>
		void FireAdFailedToLoad(string message);

		/// <summary>
		/// Called when an ad opens an overlay that covers the screen.
		/// </summary>
		void FireAdOpened();

		/// <summary>
		/// Called when an ad removes an overlay that covers the screen.
		/// </summary>
		void FireAdClosing();

		/// <summary>
		/// Called when the user is about to return to the application after clicking on an ad.
		/// </summary>
		void FireAdClosed();

		/// <summary>
		/// Called when an ad leaves the application.
		/// </summary>
		void FireAdLeftApplication();
	}
}
