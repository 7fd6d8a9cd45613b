/*
 * Checks the ad calls and the Facebook logging through the service log, which holds each platform
 * call as text in call order.
 */
using Xunit;

/// Ads and Facebook.
public class ServiceTests : GameTest
{
	[Fact]
	public void NoAdShowsWhenAdsAreRemovedOrPro()
	{
		GamePublic.preloadAd();
		ServiceLog.entries.Clear();
		GamePublic.isRemoveAds = true;
		// Either flag alone blocks every ad, even after the networks are preloaded.
		GamePublic.showRandomFullScreenAds();
		GamePublic.isRemoveAds = false;
		GamePublic.isProVersion = true;
		GamePublic.showRandomFullScreenAds();
		Assert.Empty(ServiceLog.entries);
	}

	[Fact]
	public void AfterPreloadOneNetworkShowsAndAdModShowsAdMobThenMenu()
	{
		GamePublic.preloadAd();
		// Preloading sets the AppLovin SDK key, initialises AppLovin, preloads its interstitial
		// and loads the AdMob one, in that order.
		Assert.Equal(new[] { "AppLovin.SetSdkKey " + GamePublic.ApplovinSdkKey, "AppLovin.InitializeSdk", "AppLovin.PreloadInterstitial", "InterstitialAd.LoadAd " + GamePublic.Admob_ID }, ServiceLog.entries);
		ServiceLog.entries.Clear();
		GamePublic.showRandomFullScreenAds();
		Assert.True(GamePublic.loadAdFirst);
		// Exactly one of the two networks is shown.
		Assert.Contains(ServiceLog.entries[0], new[] { "AppLovin.ShowInterstitial", "InterstitialAd.Show " + GamePublic.Admob_ID });
		Assert.Single(ServiceLog.entries);
		ServiceLog.entries.Clear();
		GamePublic.showAdsMod();
		Assert.Equal(new[] { "InterstitialAd.Show " + GamePublic.Admob_ID, "Application.LoadLevel Menu" }, ServiceLog.entries);
		Assert.True(GamePublic.isLoadingAdmob);
		ServiceLog.entries.Clear();
		GamePublic.showApplovin();
		Assert.Equal(new[] { "AppLovin.ShowInterstitial" }, ServiceLog.entries);
	}

	[Fact]
	public void FacebookCallsLogTheirEventValueAndCurrency()
	{
		FacebookLogHelper facebook = FacebookLogHelper.Instance;
		facebook.LogAchievedLevel(7);
		facebook.LogGems(5);
		facebook.LogCoin(300);
		facebook.LogItem("Coffe");
		facebook.LogActiveApp();
		facebook.LogRatedApp();
		GamePublic.shareFB();
		// Purchases log the amount and the currency, items add a content-id parameter, and the
		// activate and rate events carry an empty value, hence the trailing space.
		Assert.Equal(new[] { "FB.AppEvents.LogEvent fb_mobile_level_achieved 7", "FB.AppEvents.LogPurchase 5 gem", "FB.AppEvents.LogPurchase 300 coin",
			"FB.AppEvents.LogPurchase 1 item [fb_content_id, Coffe]", "FB.AppEvents.LogEvent fb_mobile_activate_app ", "FB.AppEvents.LogEvent fb_mobile_rate ",
			"IOSSocialManager.FacebookPost Check out this Awesome Game - " + GamePublic.gameurl }, ServiceLog.entries);
	}
}
