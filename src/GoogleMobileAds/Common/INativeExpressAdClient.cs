using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Defines the client interface for the native express ad view object.
    public interface INativeExpressAdClient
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

        // Creates a NativeExpressAdView with an AdPosition.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize,
                                              AdPosition position);

        // Creates a NativeExpressAdView at the passed in x and y coordinates.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        // Loads the native express ad.
        void LoadAd(AdRequest request);

        // Shows the NativeExpressAdView once it is loaded.
        void ShowNativeExpressAdView();

        // Hides the NativeExpressAdView when it is loaded without removing its allocated memory.
        void HideNativeExpressAdView();

        // Destroys the native express ad.
        void DestroyNativeExpressAdView();
    }
}
