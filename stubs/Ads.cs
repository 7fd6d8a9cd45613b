// Plain stand-ins for the ad services (AdMob, Chartboost, AppLovin), not rebuilt: each keeps and
// prints what it was asked (ServiceLog). No ad is fetched or shown.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			ServiceLog.Add("InterstitialAd.LoadAd " + adUnitId);
		}

		public bool IsLoaded() { return loaded; }

		public void Show() { ServiceLog.Add("InterstitialAd.Show " + adUnitId); }
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static CBLocation Default = new CBLocation();
	}

	/// Nothing caches a Chartboost ad, so none is ever ready.
	public static class Chartboost
	{
		public static bool hasInterstitial(CBLocation location) { return false; }
	}
}

public static class AppLovin
{
	static bool preloaded;

	public static void SetSdkKey(string key) { ServiceLog.Add("AppLovin.SetSdkKey " + key); }

	public static void InitializeSdk() { ServiceLog.Add("AppLovin.InitializeSdk"); }

	public static void PreloadInterstitial()
	{
		preloaded = true;
		ServiceLog.Add("AppLovin.PreloadInterstitial");
	}

	public static bool HasPreloadedInterstitial() { return preloaded; }

	public static void ShowInterstitial() { ServiceLog.Add("AppLovin.ShowInterstitial"); }
}
