// Stand-in for Xamarin.Android's Android.App, Android.Content, Android.OS and Android.Runtime:
// the members that the app calls, in Xamarin's names and signatures. Activities start and finish
// on the stand-in device (Device.cs).
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label, Icon, Theme;
        public bool MainLauncher;
        public ConfigChanges ConfigurationChanges;
    }

    public enum Result { Canceled = 0, Ok = -1 }

    public class Activity : Context
    {
        Activity caller;
        int requestCode = -1;
        Result result = Result.Canceled;
        Intent resultData;
        internal View Content;
        internal Menu Menu;

        public Intent Intent { get; set; }
        public string Title { get; set; }
        public MenuInflater MenuInflater => new MenuInflater();

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        /// <summary>
        /// Never called in this stub, unlike Android, which calls it before the menu shows; a menu
        /// changed there does not reach the screen here.
        /// </summary>
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public bool RequestWindowFeature(WindowFeatures featureId) => true;
        public void SetContentView(int layoutResID) => Content = Device.Inflate(this, layoutResID);
        public View FindViewById(int id) => Content.All.FirstOrDefault(v => v.Id == id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        public void RunOnUiThread(Action action) => Device.RunOnUiThread(action);
        public void StartActivity(Intent intent) => Device.Post(() => Start(this, intent, -1));
        public void StartActivityForResult(Intent intent, int requestCode) => Device.Post(() => Start(this, intent, requestCode));

        public void SetResult(Result resultCode, Intent data)
        {
            result = resultCode;
            resultData = data;
        }

        /// <summary>Takes the activity off the stack; its starter then gets the result it asked for.</summary>
        public void Finish() => Device.Post(() =>
        {
            if (!Device.Stack.Remove(this))
                return;
            OnPause();
            OnDestroy();
            if (requestCode >= 0)
                caller.OnActivityResult(requestCode, result, resultData);
        });

        /// <summary>Creates the intent's activity on top of the stack; an address opens in the browser.</summary>
        internal static void Start(Activity caller, Intent intent, int requestCode)
        {
            if (intent.Component == null)
            {
                Device.Events.Add("browser: " + intent.Data);
                return;
            }
            Device.Events.Add("start: " + intent.Component.Name + intent.Extras);
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            activity.Title = intent.Component.GetCustomAttribute<ActivityAttribute>().Label;
            activity.caller = caller;
            activity.requestCode = requestCode;
            // The caller is neither paused here nor resumed when this activity finishes, unlike
            // Android, which pauses it now and resumes it after delivering the result.
            Device.Stack.Add(activity);
            activity.OnCreate(null);
            activity.OnResume();
            activity.OnCreateOptionsMenu(activity.Menu = new Menu());
        }
    }

    public class ProgressDialog
    {
        bool showing = true;

        public static ProgressDialog Show(Context context, string title, string message)
        {
            Device.Progress++;
            return new ProgressDialog();
        }

        public void Dismiss()
        {
            if (showing)
                Device.Progress--;
            showing = false;
        }
    }

    public class AlertDialog
    {
        internal string Title, Message;
        internal bool Cancelable = true;
        internal readonly List<(string Text, EventHandler<DialogClickEventArgs> Handler)> Buttons = new List<(string, EventHandler<DialogClickEventArgs>)>();

        internal void Press(string text)
        {
            Device.Dialog = null;
            Buttons.First(b => b.Text == text).Handler(this, new DialogClickEventArgs());
        }

        public class Builder
        {
            readonly AlertDialog dialog = new AlertDialog();

            public Builder(Context context) { }

            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetCancelable(bool cancelable) { dialog.Cancelable = cancelable; return this; }
            /// <summary>
            /// Each call adds another button in call order, so a second positive button stands
            /// beside the first, unlike Android, which replaces it.
            /// </summary>
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons.Add((text, handler)); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons.Add((text, handler)); return this; }

            public AlertDialog Show() => Device.Dialog = dialog;
        }
    }
}

namespace Android.Content
{
    public class Context
    {
        public const string ConnectivityService = "connectivity";

        public Resources Resources => new Resources();
        public PackageManager PackageManager => new PackageManager();
        public string PackageName => (string)Device.Manifest.Attribute("package");

        /// <summary>
        /// Any other name gives null here, unlike Android, which returns that service.
        /// </summary>
        public object GetSystemService(string name) => name == ConnectivityService ? new ConnectivityManager() : null;
    }

    public class DialogClickEventArgs : EventArgs { }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        internal readonly Type Component;
        internal readonly Android.Net.Uri Data;

        public Intent(Context packageContext, Type type) { Component = type; }
        /// <summary>
        /// The action is dropped, so Start opens the address in the browser whatever the action is,
        /// unlike Android, which resolves by action.
        /// </summary>
        public Intent(string action, Android.Net.Uri uri) { Data = uri; }

        public Bundle Extras { get; } = new Bundle();

        public Intent PutExtra(string name, bool value) => Put(name, value);
        public Intent PutExtra(string name, int value) => Put(name, value);
        public Intent PutExtra(string name, string value) => Put(name, value);
        // Extras are copied as Android parcels them: later changes to the list do not reach them.
        public Intent PutStringArrayListExtra(string name, IList<string> value) => Put(name, new List<string>(value));
        public string GetStringExtra(string name) => Extras.GetString(name);
        public int GetIntExtra(string name, int defaultValue) => Extras.Get(name, defaultValue);

        Intent Put(string name, object value)
        {
            Extras.Values[name] = value;
            return this;
        }
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public string GetString(int id) => (string)Device.Value("@string/" + Device.Name("String", id));
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 128, ScreenSize = 1024 }

    public enum PackageInfoFlags { }

    public class PackageInfo
    {
        public string VersionName;
    }

    public class PackageManager
    {
        /// <summary>
        /// The manifest's version comes back whatever package is named, unlike Android, which
        /// throws for a package that is not installed.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => new PackageInfo { VersionName = (string)Device.Manifest.Attribute(Device.AndroidNs + "versionName") };
    }
}

namespace Android.OS
{
    public class Bundle
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        /// <summary>
        /// A stored value of another type throws InvalidCastException here, unlike Android's
        /// Bundle, which returns the default.
        /// </summary>
        internal T Get<T>(string key, T defaultValue = default) => Values.TryGetValue(key, out var value) ? (T)value : defaultValue;

        public bool GetBoolean(string key) => Get<bool>(key);
        public int GetInt(string key) => Get<int>(key);
        public string GetString(string key) => Get<string>(key);
        public IList<string> GetStringArrayList(string key) => Get<IList<string>>(key);

        public override string ToString() => string.Concat(Values.Select(p => $" {p.Key}={(p.Value is IList<string> list ? string.Join(", ", list) : p.Value)}"));
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class GeneratedEnumAttribute : Attribute { }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Android
{
    public class Resource
    {
        public class Layout
        {
            public const int SimpleListItem1 = 17367043;
        }
    }
}

namespace Android.Util
{
    // Only the namespace is used.
    public static class Log { }
}
