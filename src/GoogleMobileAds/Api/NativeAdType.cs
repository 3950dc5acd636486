namespace GoogleMobileAds.Api
{
    /// Native ad formats.
    public enum NativeAdType
    {
        /// <summary>
        /// This is the only format, so it has value 0.
        /// </summary>
        CustomTemplate
    };
}
