// Stand-in for Xamarin's Play Services Ads binding (Android.Gms.Ads): serves no ads. Every load
// completes as loaded, and an interstitial opens and at once closes; the device shows each event.
using Android.Content;
using Android.Views;

namespace Android.Gms.Ads
{
    public class AdListener
    {
        public virtual void OnAdLoaded() { }
        public virtual void OnAdOpened() { }
        public virtual void OnAdClosed() { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdView : View
    {
        public AdView(Context context) : base(context) { }
        public string AdUnitId { get; set; }
        public void LoadAd(AdRequest request) => Device.Post(() => Device.Events.Add("ad: banner loaded"));
        public void Resume() { }
        public void Pause() { }
        public void Destroy() { }
    }

    public class InterstitialAd
    {
        public InterstitialAd(Context context) { }
        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }
        public bool IsLoaded { get; private set; }

        /// <summary>
        /// Loads never fail here, while the real SDK can report a failed load instead.
        /// </summary>
        public void LoadAd(AdRequest request) => Device.Post(() =>
        {
            IsLoaded = true;
            Device.Events.Add("ad: interstitial loaded");
            AdListener?.OnAdLoaded();
        });

        public void Show()
        {
            IsLoaded = false;
            Device.Events.Add("ad: interstitial opened");
            AdListener?.OnAdOpened();
            Device.Events.Add("ad: interstitial closed");
            AdListener?.OnAdClosed();
        }
    }
}
