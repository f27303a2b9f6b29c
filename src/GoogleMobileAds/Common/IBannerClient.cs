using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform client for one banner. Its events report load, open, close and leaving the app.
    /// </summary>
    internal interface IBannerClient
    {
        event EventHandler<System.EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<System.EventArgs> OnAdOpening;

        event EventHandler<System.EventArgs> OnAdClosed;

        event EventHandler<System.EventArgs> OnAdLeavingApplication;

        // Create a banner view with custom size.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Create a banner view with custom size at given position.
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the ad on the screen
        void ShowBannerView();

        // Hides the ad on the screen
        void HideBannerView();

        // Destroys the ad.
        void DestroyBannerView();
    }
}
