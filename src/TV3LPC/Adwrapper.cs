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

        public static InterstitialAd ConstructFullPageAdd(Context con, string UnitId)
        {
            // Each built ad gets its own relay, and closing it always triggers a reload of
            // FinalAd.
            var TComp = new InterstitialAd(con) { AdUnitId = UnitId };
            var TheadlockI = new AdEventRelay();
            TComp.AdListener = TheadlockI;
            TheadlockI.AdClosed += FinalAd_AdClosed;
            return TComp;
        }
        public static InterstitialAd CustomBuild(this InterstitialAd ad)
        {
            AdRequest.Builder temp = new AdRequest.Builder();
            ad.LoadAd(temp.Build());
			return ad;
        }

        /// <summary>
        /// Reloads FinalAd, not the ad that closed, so FinalAd must already hold the built ad.
        /// </summary>
        static void FinalAd_AdClosed()
        {
            var temp = CustomBuild(AdWrapper.FinalAd);
        }
    }
}
