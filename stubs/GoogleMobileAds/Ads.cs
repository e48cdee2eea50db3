// Stand-in for the ad service's AdSize and AdRequest (ad service, not rebuilt): plain types that
// src/GoogleMobileAds/Common/GoogleMobileAdsCommon.cs names; no ad is ever fetched or shown.
namespace GoogleMobileAds.Api
{
	public class AdSize { }
	public class AdRequest { }
}
