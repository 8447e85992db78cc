// Stand-in for Xamarin.Android's Android.Views, Android.Widget, Android.Support.V4.Widget,
// Android.Webkit, Android.Media and Android.Net: the members that the app calls, in Xamarin's names
// and signatures. Views hold and raise what the code reads; nothing renders or plays.
using Android.Content;
using Android.Views;

namespace Android.Views
{
    public class View : IDisposable
    {
        internal readonly List<View> Children = new List<View>();
        internal View Parent;

        public View(Context context) { }

        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public event EventHandler Click;

        /// <summary>The view and all views inside it.</summary>
        internal IEnumerable<View> All => Children.SelectMany(c => c.All).Prepend(this);

        /// <summary>
        /// Returns true even with no Click handler, unlike Android, which returns true only when a
        /// listener ran.
        /// </summary>
        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public bool RequestFocus() => true;
        public void Dispose() { }
    }

    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public enum WindowFeatures { NoTitle = 1 }

    public interface IMenu { }

    public interface IMenuItem
    {
        int ItemId { get; }
    }

    internal class Menu : IMenu
    {
        internal readonly List<MenuItem> Items = new List<MenuItem>();
    }

    internal class MenuItem : IMenuItem
    {
        public int ItemId { get; set; }
        internal string Title;
    }

    public class MenuInflater
    {
        public void Inflate(int menuRes, IMenu menu) => Device.InflateMenu(menuRes, (Menu)menu);
    }
}

namespace Android.Widget
{
    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public string Text { get; set; }
        public string Hint { get; set; }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class RadioButton : Button
    {
        public RadioButton(Context context) : base(context) { }
        public bool Checked { get; set; }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
    }

    public class VideoView : View
    {
        public VideoView(Context context) : base(context) { }
        public event EventHandler Prepared, Completion;
        public event EventHandler<Android.Media.MediaPlayer.ErrorEventArgs> Error;
        public void SetVideoURI(Android.Net.Uri uri) { }
        public void Start() { }
    }

    public interface IListAdapter
    {
        int Count { get; }
        object GetItem(int position);
    }

    public class ArrayAdapter<T> : IListAdapter
    {
        readonly IList<T> objects;

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) { this.objects = objects; }

        public int Count => objects.Count;
        public object GetItem(int position) => objects[position];
    }

    public class AdapterView : View
    {
        public AdapterView(Context context) : base(context) { }
        public IListAdapter Adapter { get; set; }
        public event EventHandler<ItemClickEventArgs> ItemClick;
        /// <summary>
        /// A null adapter throws here, unlike Android, which returns null for a null adapter or a
        /// negative position.
        /// </summary>
        public object GetItemAtPosition(int position) => Adapter.GetItem(position);
        internal void PerformItemClick(int position) => ItemClick?.Invoke(this, new ItemClickEventArgs { Position = position });

        public class ItemClickEventArgs : EventArgs
        {
            public int Position { get; set; }
        }
    }

    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context) { }
    }

    public enum ToastLength { Short, Long }

    public class Toast
    {
        string text;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };
        public void Show() => Device.Events.Add("toast: " + text);
    }
}

namespace Android.Support.V4.Widget
{
    public class SwipeRefreshLayout : View
    {
        public SwipeRefreshLayout(Context context) : base(context) { }
        public bool Refreshing { get; set; }
        public event EventHandler Refresh;
        public void SetColorSchemeResources(params int[] colorResIds) { }

        internal void Pull()
        {
            Refreshing = true;
            Refresh?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Android.Webkit
{
    public class WebView : View
    {
        public WebView(Context context) : base(context) { }
        public WebSettings Settings { get; } = new WebSettings();
        public void LoadUrl(string url) { }
        public void SetWebChromeClient(WebChromeClient client) { }
    }

    public class WebChromeClient { }

    public class WebSettings
    {
        public bool JavaScriptEnabled, JavaScriptCanOpenWindowsAutomatically, DomStorageEnabled, BuiltInZoomControls, AllowFileAccess, AllowFileAccessFromFileURLs, AllowUniversalAccessFromFileURLs;
        public void SetRenderPriority(RenderPriority priority) { }
        public void SetPluginState(PluginState state) { }

        public enum RenderPriority { Normal, High }
        public enum PluginState { On, Off }
    }
}

namespace Android.Media
{
    public class MediaPlayer
    {
        public class ErrorEventArgs : EventArgs { }
    }
}

namespace Android.Net
{
    /// <summary>Connected while the device's network is on.</summary>
    public class ConnectivityManager
    {
        public NetworkInfo ActiveNetworkInfo => Device.Network ? new NetworkInfo() : null;
    }

    public class NetworkInfo
    {
        public bool IsConnected => true;
    }

    public class Uri
    {
        readonly string text;

        Uri(string text) { this.text = text; }

        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => text;
    }
}
