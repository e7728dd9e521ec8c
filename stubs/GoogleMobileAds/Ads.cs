// Stands in for the AdMob network, which can't be reached here: a banner client and an interstitial
// that print what they show, and the ad size and request that they take.
using UnityEngine;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);
		public int width, height;

		public AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class AdRequest { }

	public class InterstitialAd
	{
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { }
		public void Show() => Debug.Log("AdMob interstitial shown");
	}
}

namespace GoogleMobileAds.Common
{
	internal class BannerClient : IGoogleMobileAdsBannerClient
	{
		string shown;

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) => shown = $"AdMob banner {adSize.width}x{adSize.height} shown at {position}";
		public void LoadAd(AdRequest request) { }
		public void ShowBannerView() => Debug.Log(shown);
		public void HideBannerView() => Debug.Log("AdMob banner hidden");
		public void DestroyBannerView() => Debug.Log("AdMob banner destroyed");
	}
}
