/*
 * Loads an interstitial and a bottom banner through the Google Mobile Ads API when running on a
 * device, and other scripts show or hide them through the static instance. When an interstitial
 * closes, the old ad is destroyed and a new one is requested, so one can be ready for the next
 * call. In the editor nothing is requested, and each public method returns at once.
 */
using UnityEngine;
using GoogleMobileAds.Api;
 
public class Ad : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it is only valid once this object has awoken.
	/// </summary>
	public static Ad ad;
	public string Android_Banner;
	public string Android_Interstitial;
	public string ios_Banner;
	public string ios_Interstitial;
	private InterstitialAd interstitial;
	private BannerView bannerView;

	private void Awake()
	{
		ad = this;

		if (Application.isEditor)
		{
			return;
		}

		RequestInterstitial();
		RequestBanner();
	}

	private void RequestInterstitial()
	{
		interstitial = new InterstitialAd(Android_Interstitial);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
		// The handler is attached to each new ad object, so each reload wires its own close
		// handler.
		interstitial.AdClosed += HandleAdClosed;
	}

	private void HandleAdClosed(object sender, System.EventArgs e)
	{
		StartCoroutine(DelayDestroy());
	}

	private System.Collections.IEnumerator DelayDestroy()
	{
		// 広告画像が消えてからDestroyしたいので1秒の待ちを入れる。
		yield return new WaitForSeconds(1f);

		// This is the main destroy call that destroys the interstitial object.
		interstitial.Destroy();

		// Wait 1 second before requesting another interstitial.
		yield return new WaitForSeconds(1f);

		// Replaces the interstitial field, so the next ShowInterstitial call checks the new ad.
		RequestInterstitial();
	}

	public void ShowInterstitial()
	{
		if (Application.isEditor)
		{
			return;
		}

		// An ad that is still loading is skipped, not queued for later.
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}

	private void RequestBanner()
	{
		bannerView = new BannerView(Android_Banner, AdSize.Banner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	}

	public void ShowBanner()
	{
		if (Application.isEditor)
		{
			return;
		}

		bannerView.Show();
	}

	public void HideBanner()
	{
		if (Application.isEditor)
		{
			return;
		}

		bannerView.Hide();
	}
}
