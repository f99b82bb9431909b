namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies a position for an ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Specifies that an ad will be placed at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Specifies that an ad will be placed at the bottom of the screen.
        /// </summary>
        Bottom
    }
}
