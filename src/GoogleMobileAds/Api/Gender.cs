namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender options to be used with an <see cref="AdRequest"/>.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is first, so it is zero and the default value.
        /// </summary>
        Unknown,

        Male,

        Female,
    }
}
