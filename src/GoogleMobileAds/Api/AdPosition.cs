namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum containing the possible positions for a banner ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Numeric values are fixed and must stay stable for code that passes them across.
        /// </summary>
        Top        = 0,
        Bottom     = 1,
        TopLeft    = 2,
        TopRight   = 3,
        BottomLeft = 4,
        BottomRight= 5
    }
}
