using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines the Google mobile ads banner ad client interface. The
    /// IGoogleMobileAdsBannerClient defines the platform-specific functionality for a
    /// BannerView object.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates a banner view with the given ad unit, size and position.
        /// </summary>
        /// <param name="adUnitId">The ad unit id.</param>
        /// <param name="adSize">The size of the banner.</param>
        /// <param name="position">The position of the banner on screen.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Transmits a request to the Google AdMob Ads server to load an ad into the
        /// IGoogleMobileAdsBannerClient.
        /// </summary>
        /// <param name="request">The request to use when loading an ad.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Displays the IGoogleMobileAdsBannerClient.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the IGoogleMobileAdsBannerClient.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Explicitly deallocates a IGoogleMobileAdsBannerClient.
        /// </summary>
        void DestroyBannerView();
    }
}
