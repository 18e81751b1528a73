// Stand-in for the ad SDK's request types, which the ad client interfaces name; nothing calls them.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }

    public class AdRequest
    {
    }
}
