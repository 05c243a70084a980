using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Defines the client interface for the BannerView object.
    public interface IBannerClient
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

        // Creates a BannerView using the passed in AdPosition.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a BannerView at the passed in x and y coordinates.
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Loads the BannerView.
        void LoadAd(AdRequest request);

        // Shows the BannerView once it is loaded.
        void ShowBannerView();

        // Hides the BannerView when it is loaded without removing its allocated memory.
        void HideBannerView();

        // Destroys the BannerView.
        void DestroyBannerView();
    }
}
