// Stand-in for the device's ad service (not the SDK): no ad network is reached. An ad loads as soon
// as it is requested, and each show and hide is printed.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds
{
    public class AdClient : IBannerClient, IInterstitialClient, INativeExpressAdClient
    {
        string kind = "ad";

        public bool Loaded { get; private set; }
        public bool Showing { get; private set; }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { kind = "banner"; }
        public void CreateBannerView(string adUnitId, AdSize adSize, int x, int y) { kind = "banner"; }
        public void CreateInterstitialAd(string adUnitId) { kind = "interstitial"; }
        public void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position) { kind = "large native"; }
        public void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y) { kind = "large native"; }

        /// <summary>
        /// In this stub a request loads at once and raises OnAdLoaded before LoadAd returns, and
        /// OnAdFailedToLoad is never raised; the real ad clients fetch from the network and report
        /// success or failure later.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return Loaded; }

        /// <summary>
        /// An interstitial is used up by showing it.
        /// </summary>
        public void ShowInterstitial()
        {
            Loaded = false;
            Show(true);
        }

        public void ShowBannerView() { Show(true); }
        public void HideBannerView() { Show(false); }
        public void ShowNativeExpressAdView() { Show(true); }
        public void HideNativeExpressAdView() { Show(false); }

        void Show(bool show)
        {
            Showing = show;
            Console.WriteLine(kind + " ad " + (show ? "shown" : "hidden"));
        }

        public void DestroyBannerView() { Destroy(); }
        public void DestroyInterstitial() { Destroy(); }
        public void DestroyNativeExpressAdView() { Destroy(); }

        void Destroy()
        {
            Loaded = false;
            Showing = false;
        }
    }

    /// <summary>
    /// Hands out the device's ad clients.
    /// </summary>
    public static class AdClientFactory
    {
        public static IBannerClient BuildBannerClient() { return new AdClient(); }
        public static IInterstitialClient BuildInterstitialClient() { return new AdClient(); }
        public static INativeExpressAdClient BuildNativeExpressAdClient() { return new AdClient(); }
    }
}
