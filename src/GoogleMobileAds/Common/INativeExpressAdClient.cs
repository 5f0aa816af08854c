/*
 * Contract for a native express ad view, shaped like the banner client. Create it at a preset
 * AdPosition or at x, y coordinates, load an AdRequest, then show, hide or destroy the view. Load,
 * open, close and leave-application outcomes arrive through events.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public interface INativeExpressAdClient
    {
        // Callback handlers.
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        void LoadAd(AdRequest request);

        void ShowNativeExpressAdView();
        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }
}
