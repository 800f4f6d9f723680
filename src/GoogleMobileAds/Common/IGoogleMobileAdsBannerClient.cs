using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    // Defines a standard interface containing all methods used in Google Mobile Ads
    // SDK to manage a banner.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Position takes AdPosition, which offers only Top and Bottom for banners.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        void LoadAd(AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();
    }
}
