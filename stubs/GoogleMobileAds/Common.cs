// Stand-in for the ads plug-in's client interfaces, with the members that BannerView and the
// factory call.
namespace GoogleMobileAds.Common
{
    using Api;

    public interface IAdListener
    {
        void FireAdFailedToLoad(string message);
    }

    public interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }

    public interface IGoogleMobileAdsInterstitialClient
    {
    }
}
