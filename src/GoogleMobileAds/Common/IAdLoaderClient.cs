using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // An interface for an AdLoader client.
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Occurs when an ad fails to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

         /// <summary>
         /// Raised with the loaded custom template ad. Failures arrive through OnAdFailedToLoad
         /// instead.
         /// </summary>
         event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads an AdLoader.
        void LoadAd(AdRequest request);
    }
}
