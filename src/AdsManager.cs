using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Runs the game's ads: a banner, an interstitial and a large native ad. All three are created and
/// requested when it starts; the banner and the native ad stay hidden until asked for.
/// </summary>
public class AdsManager
{
	// The ad network's published test ad units.
	const string BannerId = "ca-app-pub-3940256099942544/6300978111";
	const string InterstitialId = "ca-app-pub-3940256099942544/1033173712";
	const string LargeNativeId = "ca-app-pub-3940256099942544/1072772517";

	static AdsManager instance;

	IBannerClient banner;
	IInterstitialClient interstitial;
	INativeExpressAdClient largeNative;

	/// <summary>
	/// Created on first use, with the device's ad clients.
	/// </summary>
	public static AdsManager Instance {
		get {
			if (instance == null)
				instance = new AdsManager (AdClientFactory.BuildBannerClient (), AdClientFactory.BuildInterstitialClient (), AdClientFactory.BuildNativeExpressAdClient ());
			return instance;
		}
	}

	public AdsManager (IBannerClient banner, IInterstitialClient interstitial, INativeExpressAdClient largeNative)
	{
		this.banner = banner;
		this.interstitial = interstitial;
		this.largeNative = largeNative;

		banner.CreateBannerView (BannerId, AdSize.Banner, AdPosition.Bottom);
		banner.LoadAd (NewRequest ());
		banner.HideBannerView ();

		interstitial.CreateInterstitialAd (InterstitialId);
		interstitial.LoadAd (NewRequest ());

		largeNative.CreateNativeExpressAdView (LargeNativeId, new AdSize (320, 300), AdPosition.Center);
		largeNative.LoadAd (NewRequest ());
		largeNative.HideNativeExpressAdView ();
	}

	static AdRequest NewRequest ()
	{
		return new AdRequest.Builder ().Build ();
	}

	/// <summary>
	/// Shows the interstitial only once it has loaded, then requests the next one.
	/// </summary>
	public void ShowInterstitial ()
	{
		if (interstitial.IsLoaded ()) {
			interstitial.ShowInterstitial ();
			interstitial.LoadAd (NewRequest ());
		}
	}

	public void hideBanner ()
	{
		banner.HideBannerView ();
	}

	public void HideLargeNative ()
	{
		largeNative.HideNativeExpressAdView ();
	}

	// Quit and settings panels.
	public void QuitAD ()
	{
		largeNative.ShowNativeExpressAdView ();
	}

	// Pause panel.
	public void PauseAD ()
	{
		banner.ShowBannerView ();
		largeNative.ShowNativeExpressAdView ();
	}

	public void LevelFailAd ()
	{
		ShowInterstitial ();
	}

	public void LevelCompleteAD ()
	{
		ShowInterstitial ();
	}
}
