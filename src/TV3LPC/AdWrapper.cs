/*
 * Keeps a shared interstitial ad and helpers that build one with an AdEventRelay listener and load
 * it with a default request. When a built ad closes, its relay reloads FinalAd, so a later show
 * can find a loaded ad.
 */
using Android.Gms.Ads;
using Android.Util;
using AdSupport;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Support.V4.Widget;

namespace TV3LPC
{
    public static class AdWrapper
    {
        public static InterstitialAd FinalAd;

        public static InterstitialAd ConstructFullPageAd(Context context, string unitId)
        {
            var ad = new InterstitialAd(context) { AdUnitId = unitId };
            var relay = new AdEventRelay();
            ad.AdListener = relay;
            relay.AdClosed += FinalAd_AdClosed;
            return ad;
        }
        /// <summary>
        /// Returns the same ad, so calls can chain, as in ConstructFullPageAd(context,
        /// id).LoadNewAd().
        /// </summary>
        public static InterstitialAd LoadNewAd(this InterstitialAd ad)
        {
            AdRequest.Builder builder = new AdRequest.Builder();
            ad.LoadAd(builder.Build());
			return ad;
        }

        static void FinalAd_AdClosed()
        {
            // This reloads the static FinalAd whichever relay fired, so FinalAd must be set before
            // any close.
            LoadNewAd(FinalAd);
        }
    }
}
