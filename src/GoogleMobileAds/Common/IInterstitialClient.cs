using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Call CreateInterstitialAd before LoadAd. Loading finishes through OnAdLoaded or
    /// OnAdFailedToLoad, so check IsLoaded before ShowInterstitial. DestroyInterstitial releases
    /// the ad created here.
    /// </summary>
    public interface IInterstitialClient
    {
        // Ad event fired when an ad is successfully loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Ad event fired when an ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Ad event fired when an ad opens an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Ad event fired when the ad returns to the application after the user has finished
        // with the overlay.
        event EventHandler<EventArgs> OnAdClosed;

        // Ad event fired when a user clicks on an ad which opens a new application (such as
        // the Google Play store), backgrounding the current application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates an InterstitialAd.
        void CreateInterstitialAd(string adUnitId);

        // Loads the InterstitialAd.
        void LoadAd(AdRequest request);

        // Checks if interstitial state is advertisement loaded.
        bool IsLoaded();

        // Controls interstitial advertisement show becomes visible.
        void ShowInterstitial();

        // Destroys the ad.
        void DestroyInterstitial();
    }
}
