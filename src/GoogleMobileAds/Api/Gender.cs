namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum containing the various genders supported in AdMob.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so an unset value reads as unknown.
        /// </summary>
        Unknown = 0,
        Male    = 1,
        Female  = 2,
    }
}
