namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the gender assigned to the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// The gender is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The gender is male.
        /// </summary>
        Male = 1,

        /// <summary>
        /// The gender is female.
        /// </summary>
        Female = 2
    }
}
