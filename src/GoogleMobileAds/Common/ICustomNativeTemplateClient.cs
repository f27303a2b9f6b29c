using System.Collections.Generic;
using GoogleMobileAds.Api;
namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform client for a native custom template ad.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        // Returns the ID of the ad's template.
        string GetTemplateId();

        // Returns the image asset with the given key.
        byte[] GetImageByteArray(string key);

        // Returns a list of key strings representing the assets.
        List<string> GetAvailableAssetNames();

        // Returns the text asset with the given key.
        string GetText(string key);

        // Records a click on the given asset.
        void PerformClick(string assetName);

        // Records an impression for the ad.
        void RecordImpression();
    }
}
