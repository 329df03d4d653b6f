/*
 * Supplies the platform clients behind the ads API. Both methods always return Android
 * implementations and pass the given listener along, so the client can report ad events back to
 * that listener. Each call builds a new client, and nothing is cached or shared between calls.
 */
namespace GoogleMobileAds
{
    using Android;
    using Api;
    using UnityEngine;
    using Common;

    /// <summary>
    /// Factory to produce ad clients.
    /// </summary>
    internal class GoogleMobileAdsClientFactory
    {
        /// <summary>
        /// Gets a banner client for an ad listener.
        /// </summary>
        /// <returns>The client.</returns>
        /// <param name="listener">Listener.</param>
        internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(IAdListener listener)
        {
            return new AndroidBannerClient(listener);
        }

        /// <summary>
        /// Gets an interstitial client for an ad listener.
        /// </summary>
        /// <returns>The client.</returns>
        /// <param name="listener">Listener.</param>
        internal static IGoogleMobileAdsInterstitialClient GetGoogleMobileAdsInterstitialClient(IAdListener listener)
        {
            // Interstitial clients are created the same way as banner clients, from the same kind
            // of listener.
            return new AndroidInterstitialClient(listener);
        }
    }
}
