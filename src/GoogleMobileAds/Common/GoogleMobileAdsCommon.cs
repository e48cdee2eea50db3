/*
 * Defines the interfaces that a platform ad client must implement. Banner and interstitial clients
 * each cover an ad's lifecycle, from creation through loading and display to destruction. The
 * listener contract is how lifecycle events are reported back as callbacks.
 */
#pragma warning disable 1591

namespace GoogleMobileAds.Common
{
    interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, GoogleMobileAds.Api.AdPosition position);
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();
    }

    interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
        /// <summary>
        /// Reports whether the interstitial is ready, as a boolean rather than through a listener
        /// event.
        /// </summary>
        bool IsLoaded();
        void ShowInterstitial();
        void DestroyInterstitial();
    }

    interface IAdListener
    {
        void FireAdLoaded();
        /// <summary>
        /// The failure reason travels as text only.
        /// </summary>
        void FireAdFailedToLoad(string message);
        void FireAdOpened();
        void FireAdClosing();
        void FireAdClosed();
        void FireAdLeftApplication();
    }
}  // namespace GoogleMobileAds.Common
#pragma warning restore 1591
