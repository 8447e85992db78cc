// Stand-in for the phone that runs the app: one UI thread with a message queue, the activity
// stack, the network switch, the app's resources read from its build output, and what the screen
// shows beside the top activity (toasts, pages opened in the browser, ad events, a dialog).
using System.Collections.Concurrent;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;

namespace Android
{
    public static class Device
    {
        internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        public static bool Network = true;
        public static readonly List<Activity> Stack = new List<Activity>();
        public static readonly List<string> Events = new List<string>();
        internal static AlertDialog Dialog;
        internal static int Progress;
        static BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static Thread ui;
        static Assembly app;

        public static Activity Top => Stack.LastOrDefault();

        /// <summary>Starts the app afresh with its launcher activity, as a tap on its icon does.</summary>
        public static void Launch(Assembly application)
        {
            app = application;
            Stack.Clear();
            Events.Clear();
            Dialog = null;
            Progress = 0;
            queue = new BlockingCollection<Action>();
            var main = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Run(() => Activity.Start(null, new Intent(null, main), -1));
        }

        /// <summary>
        /// Runs the action on the UI thread, then what is queued until nothing is and no progress
        /// dialog shows. An exception that escapes the app's code comes out here: the app stops.
        /// </summary>
        public static void Run(Action action)
        {
            ui = Thread.CurrentThread;
            var before = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new UiContext());
            try
            {
                Post(action);
                while (queue.TryTake(out var next, Progress > 0 ? 30000 : 0))
                    next();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(before);
            }
        }

        internal static void Post(Action action) => queue.Add(action);

        internal static void RunOnUiThread(Action action)
        {
            if (Thread.CurrentThread == ui)
                action();
            else
                Post(action);
        }

        class UiContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => Device.Post(() => d(state));

            public override SynchronizationContext CreateCopy() => this;
        }

        static string Folder => Path.GetDirectoryName(app.Location);

        internal static XElement Xml(string path) => XElement.Load(Path.Combine(Folder, path));

        internal static XElement Manifest => Xml("Properties/AndroidManifest.xml");

        static FieldInfo[] Ids(string kind) => app.GetTypes().First(t => t.Name == kind && t.DeclaringType?.Name == "Resource").GetFields();

        /// <summary>The name under which the app's Resource class holds the id.</summary>
        internal static string Name(string kind, int id) => Ids(kind).First(f => f.GetRawConstantValue() is int value && value == id).Name;

        /// <summary>A resource attribute's value: "@string/x" reads the string, "@+id/x" gives the id.</summary>
        internal static object Value(string text)
        {
            var name = text.Split('/').Last();
            if (text.StartsWith("@string/"))
                return Directory.GetFiles(Path.Combine(Folder, "Resources/values")).SelectMany(f => XElement.Load(f).Elements("string")).First(e => (string)e.Attribute("name") == name).Value;
            if (text.StartsWith("@+id/") || text.StartsWith("@id/"))
                return Ids("Id").First(f => f.Name == name).GetRawConstantValue();
            return text;
        }

        internal static View Inflate(Context context, int layout) => Build(context, Xml("Resources/layout/" + Name("Layout", layout) + ".axml"));

        /// <summary>A layout element becomes the view of that name (a plain View where none is called), its attributes its properties.</summary>
        static View Build(Context context, XElement element)
        {
            var type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == element.Name.LocalName.Split('.').Last() && typeof(View).IsAssignableFrom(t)) ?? typeof(View);
            var view = (View)Activator.CreateInstance(type, context);
            foreach (var attribute in element.Attributes())
            {
                var property = type.GetProperty(attribute.Name.LocalName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                property?.SetValue(view, Convert.ChangeType(Value(attribute.Value), property.PropertyType));
            }
            foreach (var child in element.Elements())
            {
                var childView = Build(context, child);
                childView.Parent = view;
                view.Children.Add(childView);
            }
            return view;
        }

        internal static void InflateMenu(int menuRes, Menu menu)
        {
            foreach (var item in Xml("Resources/menu/" + Name("Menu", menuRes) + ".xml").Elements("item"))
                menu.Items.Add(new MenuItem { ItemId = (int)Value((string)item.Attribute(AndroidNs + "id")), Title = (string)Value((string)item.Attribute(AndroidNs + "title")) });
        }
    }
}
