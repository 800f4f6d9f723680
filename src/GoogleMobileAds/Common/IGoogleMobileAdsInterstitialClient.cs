using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    // Defines a standard interface containing all methods in Google Mobile Ads SDK to
    // manage an interstitial.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);
        void LoadAd(AdRequest request);
        /// <summary>
        /// Returns a bool so a caller can check readiness before calling ShowInterstitial.
        /// </summary>
        bool IsLoaded();
        void ShowInterstitial();
        void DestroyInterstitial();
    }
}
