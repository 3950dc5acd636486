// Stand-in for the Google Mobile Ads plug-in: declarations only of the types that the interfaces
// in src/GoogleMobileAds name. Nothing calls them.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
