// Stand-in for the Android device's start and its screen: starts the app as Android does (the [Application]
// class's OnCreate, then the MainLauncher activity) and then reads commands from standard input:
//   screen            the current activity, its views (id name, type, text, state), menus, open dialog, toast, HUD
//   type ID TEXT      puts TEXT into the text view ID
//   tap ID            taps the view ID, or the open dialog's button positive / negative / neutral
//   item ID N         taps item N of the list ID ("list": the open dialog's list, "actionbar": the action bar's list)
//   menu ID           chooses item ID of the open popup menu, else of the options menu ("home": the Up button)
//   back              presses Back
//   quit
// Views are looked up in the open dialog first, then in the current activity.
using System;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidHUD;
using Galnevo.Android;
using AndroidDevice = Android.Runtime.Device;

public static class Program
{
    public static void Main()
    {
        AndroidDevice.Start(typeof(BaseApp).Assembly);
        string line;
        while (Prompt() && (line = Console.ReadLine()) != null)
        {
            var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                continue;
            }

            if (parts[0] == "quit")
            {
                break;
            }

            try
            {
                Console.WriteLine(AndroidDevice.Run(() => Execute(parts)));
                AndroidDevice.Run(() => { });
            }
            catch (UsageException e)
            {
                Console.WriteLine(e.Message);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e);
            }
        }

        Environment.Exit(0);
    }

    private static bool Prompt()
    {
        if (!Console.IsInputRedirected)
        {
            Console.Write("> ");
        }

        return true;
    }

    private static string Execute(string[] p)
    {
        string Arg(int i) => p.Length > i ? p[i] : throw new UsageException("usage: screen | type ID TEXT | tap ID | item ID N | menu ID | back | quit");
        var dialog = AndroidDevice.CurrentDialog;
        switch (p[0])
        {
            case "screen":
                return Screen();
            case "type":
                (Find(Arg(1)) as TextView ?? throw new UsageException(p[1] + " is no text view")).Text = p.Length > 2 ? p[2] : string.Empty;
                return "ok";
            case "tap":
                if (Enum.TryParse<DialogButtonType>(Arg(1), true, out var which) && dialog is AlertDialog alert && alert.GetButton((int)which) != null)
                {
                    return Done(alert.GetButton((int)which).PerformClick());
                }

                return Done(Find(p[1]).PerformClick());
            case "item":
                var n = int.TryParse(Arg(2), out var number) ? number : throw new UsageException("no number " + p[2]);
                if (p[1] == "actionbar")
                {
                    AndroidDevice.CurrentActivity.ActionBar.SetSelectedNavigationItem(n);
                    return "ok";
                }

                var list = p[1] == "list" ? (dialog as AlertDialog)?.ListView ?? throw new UsageException("no dialog list") : Find(p[1]) as AdapterView ?? throw new UsageException(p[1] + " is no list");
                return Done(list.PerformItemClick(list.GetChildAt(n), n, n));
            case "menu":
                var id = Arg(1) == "home" ? Android.Resource.Id.Home : Id(p[1]);
                var menu = AndroidDevice.CurrentPopupMenu?.Menu ?? AndroidDevice.CurrentActivity.OptionsMenu;
                return Done(menu.PerformIdentifierAction(id, 0));
            case "back":
                AndroidDevice.Back();
                return "ok";
            default:
                return "unknown command " + p[0];
        }
    }

    private static string Done(bool handled) => handled ? "ok" : "not handled";

    private static int Id(string name) => Application.Context.Resources.GetIdentifier(name, "id", null) is var id && id != 0 ? id : throw new UsageException("no id " + name);

    private static View Find(string name)
    {
        var id = Id(name);
        var view = AndroidDevice.CurrentDialog?.ContentView?.FindViewById(id) ?? AndroidDevice.CurrentActivity?.FindViewById(id);
        return view ?? throw new UsageException("no view " + name + " on the screen");
    }

    private static string Screen()
    {
        var text = new StringBuilder();
        var activity = AndroidDevice.CurrentActivity;
        text.AppendLine("activity: " + (activity == null ? "none" : activity.GetType().Name + " \"" + activity.Title + "\""));
        if (activity != null)
        {
            Tree(text, activity.ContentView, 1);
            try
            {
                text.AppendLine("options menu: " + Items(activity.OptionsMenu));
            }
            catch (Exception e)
            {
                text.AppendLine("options menu: error: " + e.Message);
            }
        }

        if (AndroidDevice.CurrentPopupMenu != null)
        {
            text.AppendLine("popup menu: " + Items(AndroidDevice.CurrentPopupMenu.Menu));
        }

        foreach (var dialog in AndroidDevice.Dialogs)
        {
            var alert = dialog as AlertDialog;
            text.AppendLine("dialog: \"" + dialog.Title + "\"" + (alert?.Message != null ? " \"" + alert.Message + "\"" : string.Empty)
                + string.Concat(Enum.GetValues<DialogButtonType>().Where(b => alert?.GetButton((int)b) != null).Select(b => " [" + b.ToString().ToLowerInvariant() + ": \"" + alert.GetButton((int)b).Text + "\"]")));
            Tree(text, dialog.ContentView, 1);
            Tree(text, alert?.ListView, 1);
        }

        text.AppendLine("toast: " + (AndroidDevice.LastToast == null ? "none" : "\"" + AndroidDevice.LastToast + "\""));
        text.Append("hud: " + (AndHUD.Shared.CurrentStatus == null ? "none" : "\"" + AndHUD.Shared.CurrentStatus + "\""));
        return text.ToString();
    }

    private static string Items(IMenu menu)
    {
        var items = Enumerable.Range(0, menu.Size()).Select(menu.GetItem).Where(i => i.IsVisible)
            .Select(i => (Application.Context.Resources.GetResourceEntryName(i.ItemId) ?? i.ItemId.ToString()) + " \"" + i.Title + "\"" + (i.SubMenu != null ? " {" + Items(i.SubMenu) + "}" : string.Empty));
        return string.Join(", ", items.DefaultIfEmpty("none"));
    }

    private static void Tree(StringBuilder text, View view, int depth)
    {
        if (view == null)
        {
            return;
        }

        var name = view.Id > 0 ? Application.Context.Resources.GetResourceEntryName(view.Id) : null;
        text.Append(new string(' ', depth * 2)).Append(view.GetType().Name);
        text.Append(name != null ? " #" + name : string.Empty);
        text.Append(view is TextView t && t.Text.Length > 0 ? " \"" + t.Text.Replace("\n", "\\n") + "\"" : string.Empty);
        text.Append(view is CompoundButton c ? (c.Checked ? " [x]" : " [ ]") : string.Empty);
        text.Append(view is Android.Webkit.WebView w && w.Url != null ? " url=" + w.Url : string.Empty);
        text.Append(view.Visibility != ViewStates.Visible ? " " + view.Visibility.ToString().ToLowerInvariant() : string.Empty);
        text.AppendLine(view.Enabled ? string.Empty : " disabled");
        for (var i = 0; view is ViewGroup group && i < group.ChildCount; i++)
        {
            Tree(text, group.GetChildAt(i), depth + 1);
        }
    }

    private sealed class UsageException : Exception
    {
        public UsageException(string message)
            : base(message)
        {
        }
    }
}
