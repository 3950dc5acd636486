using System.Collections.Generic;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// An interface for Custom Native Template Ad clients.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the template id of this type of custom native template ad.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Gets the specified image as a byte array.
        /// </summary>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets the names of all available assets, including text and image assets,
        /// in the native ad.
        /// </summary>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets the requested text asset, or Null.
        /// </summary>
        string GetText(string key);

        /// <summary>
        /// Informs the Google Mobile Ads SDK that a click action has occurred
        /// on a native ad.
        /// </summary>
        /// <param name="assetName">Asset name</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Informs the Google Mobile Ads SDK that an impression has been recorded
        /// on the native ad.
        /// </summary>
        void RecordImpression();
    }
}
