// Stand-in for the mobile ad SDK, which these machines don't have: LoadAd fills the ad at once
// with a blank one, with no network and nothing drawn.
namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        private bool loaded;

        // For the host: the interstitial made last.
        public static InterstitialAd Last { get; private set; }
        public bool IsShown { get; private set; }

        public InterstitialAd(string adUnitId)
        {
            Last = this;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            IsShown = true;
        }
    }
}
