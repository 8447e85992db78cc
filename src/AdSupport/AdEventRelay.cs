/*
 * Turns the ads SDK's load, close and open callbacks into C# events that plain delegates can
 * subscribe to, so callers need not subclass AdListener.
 */
namespace AdSupport
{
    internal class AdEventRelay : global::Android.Gms.Ads.AdListener {
        
        public delegate void AdClosedHandler ();
        public delegate void AdLoadedHandler ();
        public delegate void AdOpenedHandler ();

        public event AdLoadedHandler AdLoaded;
        public event AdClosedHandler AdClosed;
        public event AdOpenedHandler AdOpened;

        public override void OnAdLoaded ()
        {
            // Copying the event to a local before the null check keeps a handler removed in
            // between from causing a null call; the base callback still runs afterwards.
            var handler = AdLoaded;
            if (handler != null)
                handler ();
            base.OnAdLoaded ();
        }

        public override void OnAdClosed ()
        {
            var handler = AdClosed;
            if (handler != null)
                handler ();
            base.OnAdClosed ();
        }

        public override void OnAdOpened ()
        {
            var handler = AdOpened;
            if (handler != null)
                handler ();
            base.OnAdOpened ();
        }
    }
}
