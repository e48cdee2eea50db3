/*
 * Declares the banner placement and user gender choices exposed by the ad API.
 */
#pragma warning disable 1591

namespace GoogleMobileAds.Api
{
    public enum AdPosition {
        Top,
        Bottom
    }

    public enum Gender {
        Unknown,
        Male,
        Female
    }

}  // namespace GoogleMobileAds.Api
#pragma warning restore 1591
