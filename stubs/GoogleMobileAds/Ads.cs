/*
 * Stand-in for the mobile ads plugin and its ad network, which can't be had here: the API the
 * game calls, driving one platform client that fetches nothing and keeps what a phone would show.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class BannerView
	{
		IGoogleMobileAdsBannerClient client = new StandInClient();
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { client.CreateBannerView(adUnitId, adSize, position); }
		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public void Show() { client.ShowBannerView(); }
		public void Hide() { client.HideBannerView(); }
	}

	public class InterstitialAd
	{
		IGoogleMobileAdsInterstitialClient client = new StandInClient();
		public InterstitialAd(string adUnitId) { client.CreateInterstitialAd(adUnitId); }
		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public void Show()
		{
			if (client.IsLoaded()) client.ShowInterstitial();
		}
	}
}

namespace GoogleMobileAds.Common
{
	// The phone's side: the banner on screen and the interstitials shown, for the host to read.
	public class StandInClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		public static int BannersCreated, InterstitialsShown;
		public static bool BannerLoaded, BannerVisible;
		bool banner, loaded;

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			banner = true;
			BannersCreated++;
		}
		public void LoadAd(AdRequest request)
		{
			loaded = true;
			if (banner) BannerLoaded = BannerVisible = true;
		}
		public void ShowBannerView() { BannerVisible = BannerLoaded; }
		public void HideBannerView() { BannerVisible = false; }
		public void DestroyBannerView() { BannerLoaded = BannerVisible = false; }
		public void CreateInterstitialAd(string adUnitId) { }
		public bool IsLoaded() { return loaded; }
		// An interstitial is used up once shown.
		public void ShowInterstitial()
		{
			loaded = false;
			InterstitialsShown++;
		}
		public void DestroyInterstitial() { loaded = false; }
	}
}
