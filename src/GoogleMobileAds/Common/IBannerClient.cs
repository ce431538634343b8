using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// CreateBannerView fixes the ad unit, size and position. LoadAd returns nothing, so load
    /// results come only through these events.
    /// </summary>
    internal interface IBannerClient
    {
        // Event fired when a banner ad is received.
        event EventHandler<EventArgs> OnAdLoaded;

        // Event fired when a banner ad request fails.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Event fired when a banner ad is clicked.
        event EventHandler<EventArgs> OnAdOpening;

        // Event fired when a banner ad returns from its click destination.
        event EventHandler<EventArgs> OnAdClosed;

        // Event fired when the user returns to the app after pressing the home button.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a banner ad.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Initiates a banner ad request.
        void LoadAd(AdRequest request);

        // Shows the banner ad on the screen.
        void ShowBannerView();

        // Hides the banner ad on the screen.
        void HideBannerView();

        // Removes the banner ad from the screen.
        void DestroyBannerView();
    }
}
