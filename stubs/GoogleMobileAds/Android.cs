// Stand-in for the phone's ad network, which is not here: the banner client keeps the banner's
// state and answers every load with a failure, since no ad network can be reached.
namespace GoogleMobileAds.Android
{
    using Api;
    using Common;

    public class AndroidBannerClient : IGoogleMobileAdsBannerClient
    {
        private readonly IAdListener listener;

        public AndroidBannerClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public bool Created { get; private set; }

        public bool Shown { get; private set; }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            Created = true;
        }

        public void LoadAd(AdRequest request)
        {
            listener.FireAdFailedToLoad("No ad network is reachable");
        }

        public void ShowBannerView()
        {
            Shown = Created;
        }

        public void HideBannerView()
        {
            Shown = false;
        }

        public void DestroyBannerView()
        {
            Created = Shown = false;
        }
    }

    public class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        public AndroidInterstitialClient(IAdListener listener)
        {
        }
    }
}
