// Stand-in for the phone's screen and touch: launches the app's launcher activity on the Android
// stand-in and prints the screen, then reads actions, one a line, from standard input and prints
// the screen after each. Actions: tap N (a list item), pull, menu TITLE, press LABEL (a dialog's or
// the screen's button), check LABEL (a radio button), type TEXT, back, network off, network on.
using System.Reflection;
using System.Text;
using Android;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;

public static class Phone
{
    public static int Main()
    {
        try
        {
            Console.Write(Launch(Assembly.Load("TV3LPC")));
            string line;
            while (Device.Top != null && (line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line);
                Console.Write(Do(line));
            }
            return 0;
        }
        catch (Exception e)
        {
            Console.Write(Screen());
            Console.WriteLine("the app stopped: " + e);
            return 1;
        }
    }

    public static string Launch(Assembly app)
    {
        Device.Launch(app);
        return Screen();
    }

    public static string Do(string line)
    {
        var words = line.Trim().Split(' ', 2);
        var argument = words.Length > 1 ? words[1] : "";
        Action action;
        try
        {
            action = Resolve(words[0], argument, Device.Top?.Content.All.ToArray());
        }
        catch (Exception)
        {
            return "can't do that: " + line + "\n";
        }
        Device.Run(action);
        return Screen();
    }

    /// <summary>What the action does, found on the screen before the app is called.</summary>
    static Action Resolve(string verb, string argument, View[] views)
    {
        switch (verb)
        {
            case "tap":
                var list = views.OfType<ListView>().First();
                var position = int.Parse(argument) - 1;
                list.Adapter.GetItem(position);
                return () => list.PerformItemClick(position);
            case "pull":
                return views.OfType<SwipeRefreshLayout>().First().Pull;
            case "menu":
                var top = Device.Top;
                var item = top.Menu.Items.First(i => i.Title == argument);
                return () => top.OnOptionsItemSelected(item);
            case "press" when Device.Dialog != null:
                var dialog = Device.Dialog;
                dialog.Buttons.First(b => b.Text == argument);
                return () => dialog.Press(argument);
            case "press":
                var button = views.OfType<Button>().First(b => b.Text == argument);
                return () => button.PerformClick();
            case "check":
                var radio = views.OfType<RadioButton>().First(b => b.Text == argument);
                return () => { foreach (var b in radio.Parent.Children.OfType<RadioButton>()) b.Checked = b == radio; };
            case "type":
                var field = views.OfType<EditText>().First();
                return () => field.Text = argument;
            case "back" when Device.Dialog != null:
                return () => Device.Dialog = Device.Dialog.Cancelable ? null : Device.Dialog;
            case "back":
                return Device.Top.Finish;
            case "network" when argument == "on" || argument == "off":
                return () => Device.Network = argument == "on";
        }
        throw new ArgumentException(verb);
    }

    /// <summary>The events since the last screen, then the top activity with its dialog.</summary>
    public static string Screen()
    {
        var screen = new StringBuilder();
        foreach (var e in Device.Events)
            screen.AppendLine(e);
        Device.Events.Clear();
        var top = Device.Top;
        if (top == null)
            return screen.AppendLine("app closed").ToString();
        screen.AppendLine("== " + top.Title + " ==");
        foreach (var view in top.Content?.All ?? [])
        {
            switch (view)
            {
                case ListView list when list.Adapter != null:
                    for (int i = 0; i < list.Adapter.Count; i++)
                        screen.AppendLine($"{i + 1}. {list.Adapter.GetItem(i)}");
                    break;
                case RadioButton radio:
                    screen.AppendLine($"({(radio.Checked ? "x" : " ")}) {radio.Text}");
                    break;
                case Button button:
                    screen.AppendLine($"[{button.Text}]");
                    break;
                case EditText field:
                    screen.AppendLine($"field: {field.Text} ({field.Hint})");
                    break;
            }
        }
        if (top.Menu?.Items.Count > 0)
            screen.AppendLine("menu: " + string.Join(" | ", top.Menu.Items.Select(i => i.Title)));
        if (Device.Dialog is { } d)
            screen.AppendLine($"dialog {d.Title}: {d.Message} " + string.Join(" ", d.Buttons.Select(b => $"[{b.Text}]")));
        return screen.ToString();
    }
}
