using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Success is reported only through the custom native template event. There is no generic
    /// loaded event.
    /// </summary>
    public interface IAdLoaderClient
    {
        // Ad event fired when an ad is successfully loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Ad event fired when an ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;


        // Loads the ad loader.
        void LoadAd(AdRequest request);
    }
}
