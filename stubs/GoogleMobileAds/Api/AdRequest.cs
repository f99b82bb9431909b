// Stand-in for the mobile ad SDK, which these machines don't have: no network, every request fills at once.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
