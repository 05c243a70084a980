using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Keys passed to GetText, GetImageByteArray and PerformClick are asset names, such as those
    /// listed by GetAvailableAssetNames.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        // Gets ID as string.
        string GetTemplateId();

        // Gets available assets as list of string.
        List<string> GetAvailableAssetNames();

        // Gets text of an asset.
        string GetText(string key);

        // Gets image byte array of an asset.
        byte[] GetImageByteArray(string key);

        // Performs the click action on when the user has clicked on a native ad.
        void PerformClick(string assetName);

        // Records impression when a native ad is displayed. 
        void RecordImpression();
    }
}
