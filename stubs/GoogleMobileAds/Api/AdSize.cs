// Stand-in for the mobile ad SDK, which these machines don't have.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }
}
