using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Used to fire AdListener events for objects that implement this interface.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Notifies the IAdListener that an ad has been successfully loaded
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Notifies the IAdListener that an ad has failed to load.
        /// </summary>
        /// <param name="message">The error message.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Notifies the IAdListener that a fullscreen ad has opened.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Notifies the IAdListener that a fullscreen ad is closing.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Notifies the IAdListener that a fullscreen ad has closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Notifies the IAdListener that the user will leave the application.
        /// </summary>
        void FireAdLeftApplication();
    }
}
