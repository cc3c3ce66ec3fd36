// Stand-in for the Google Mobile Ads SDK: no network and no ads. A load succeeds at once, and an
// interstitial prints a line when it is shown, once per load.
using System;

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

	public enum AdPosition
	{
		Bottom,
	}

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		public void LoadAd(AdRequest request)
		{
		}
	}

	public class InterstitialAd
	{
		private bool loaded;

		public InterstitialAd(string adUnitId)
		{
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
			Console.WriteLine("ad: interstitial shown");
		}

		public void Destroy()
		{
		}
	}
}
