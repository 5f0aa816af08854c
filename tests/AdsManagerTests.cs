/*
 * Drives AdsManager over three AdClient objects, for banner, interstitial and native ads, and
 * checks which show after each call. The assembly's tests run one at a time because scenes,
 * preferences and console output are static and shared.
 */
using GoogleMobileAds;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AdsManagerTests
{
	[Fact]
	public void InterstitialShowsOnlyOnceLoadedAndBannerAndNativeAdShowOnPause()
	{
		AdClient banner = new AdClient(), interstitial = new AdClient(), native = new AdClient();
		var ads = new AdsManager(banner, interstitial, native);
		Assert.True(banner.Loaded && native.Loaded);
		Assert.False(banner.Showing || native.Showing);

		interstitial.DestroyInterstitial();
		ads.ShowInterstitial();
		Assert.False(interstitial.Showing);

		interstitial.LoadAd(null);
		ads.LevelCompleteAD();
		Assert.True(interstitial.Showing);
		Assert.True(interstitial.IsLoaded());

		ads.PauseAD();
		Assert.True(banner.Showing && native.Showing);
		ads.hideBanner();
		ads.HideLargeNative();
		Assert.False(banner.Showing || native.Showing);
	}
}
