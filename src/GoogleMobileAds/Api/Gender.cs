namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the possible gender for an NetworkExtras.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unkown gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Female gender.
        /// </summary>
        Female
    }
}
