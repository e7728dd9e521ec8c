using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using Heyzap;


/// <summary>
/// The game's ads: a banner at the bottom of the screen and the AdMob and Heyzap interstitials.
/// </summary>
public static class AdsManager
{
	static IGoogleMobileAdsBannerClient bannerClient;

	public static void ShowBanner()
	{
		bannerClient=new BannerClient();
		bannerClient.CreateBannerView("banner",AdSize.Banner,AdPosition.Bottom);
		bannerClient.LoadAd(new AdRequest());
		bannerClient.ShowBannerView();
	}

	public static void ShowAdmobInterstitial()
	{
		InterstitialAd interstitial=new InterstitialAd("interstitial");
		interstitial.LoadAd(new AdRequest());
		interstitial.Show();
	}

	public static void ShowHeyzapInterstitial()
	{
		HZInterstitialAd.Show();
	}
}
