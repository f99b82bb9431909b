using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines the Google mobile ads interstitial ad client interface. The
    /// IGoogleMobileAdsInterstitialClient defines the platform-specific functionality for a
    /// InterstitialAd object.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates an interstitial ad for the given ad unit.
        /// </summary>
        /// <param name="adUnitId">The ad unit id.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Transmits a request to the Google AdMob Ads server to load an ad into the
        /// IGoogleMobileAdsInterstitialClient.
        /// </summary>
        /// <param name="request">The request to use when loading an ad.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Gets the interstitial ad. Use this call before showing the ad to
        /// make sure it is loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Presents an interstitial ad over the current view.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial ad object.
        /// </summary>
        void DestroyInterstitial();
    }
}
