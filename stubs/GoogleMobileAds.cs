// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): shows no ad, logs what a
// person would see; an interstitial is closed at once.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}

		/// <summary>
		/// A loaded banner is shown.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			Show();
		}

		public void Show()
		{
			Debug.Log("banner ad " + adUnitId + " shown at " + position);
		}

		public void Hide()
		{
			Debug.Log("banner ad " + adUnitId + " hidden");
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public event EventHandler AdClosed;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			loaded = false;
			Debug.Log("interstitial ad " + adUnitId + " shown, then closed");
			AdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			loaded = false;
		}
	}
}
