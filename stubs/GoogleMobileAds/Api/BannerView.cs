// Stand-in for the mobile ad SDK, which these machines don't have: a banner that is loaded,
// shown and hidden, with no network and nothing drawn.
namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        public bool IsLoaded { get; private set; }
        public bool IsShown { get; private set; }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            IsLoaded = true;
        }

        public void Show()
        {
            IsShown = true;
        }

        public void Hide()
        {
            IsShown = false;
        }
    }
}
