// Stand-in for the Google Mobile Ads plugin's Api types that the ad client interfaces name. The
// plugin's platform clients are not rebuilt, and nothing calls a member of these types.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
