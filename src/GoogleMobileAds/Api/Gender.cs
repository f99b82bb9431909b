namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The singleton representation of the gender options for
    /// an ad request.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Sets the ad request's gender to unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Sets the ad request's gender to male.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Sets the ad request's gender to female.
        /// </summary>
        Female = 2
    }
}
