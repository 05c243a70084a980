namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Indicates the type of native ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A native ad with custom template type.
        /// </summary>
        CustomTemplate
    }
}
