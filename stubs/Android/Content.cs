// Stand-in for Android (Mono.Android): Android.Content (+.PM, .Res), Android.OS, Android.Net (+.Wifi),
// Android.Util, Android.Text and Android.Graphics. Shared preferences live as XML files in
// Device.DataDir/shared_prefs; strings come from the app's Resources/values*/ files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views.InputMethods;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        ClearTask = 0x8000,
        ClearTop = 0x4000000,
        NewTask = 0x10000000
    }

    public enum Bind
    {
        AutoCreate = 1
    }

    public enum FileCreationMode
    {
        Private = 0
    }

    public enum DialogButtonType
    {
        Neutral = -3,
        Negative = -2,
        Positive = -1
    }

    public interface ISharedPreferences : IDisposable
    {
        ISharedPreferencesEditor Edit();

        bool GetBoolean(string key, bool defValue);

        string GetString(string key, string defValue);
    }

    public interface ISharedPreferencesEditor : IDisposable
    {
        void Apply();

        bool Commit();

        ISharedPreferencesEditor PutBoolean(string key, bool value);

        ISharedPreferencesEditor PutString(string key, string value);
    }

    public interface IServiceConnection
    {
        void OnServiceConnected(ComponentName name, IBinder service);

        void OnServiceDisconnected(ComponentName name);
    }

    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string WifiService = "wifi";

        protected Context()
        {
        }

        protected Context(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public virtual Context ApplicationContext => Application.Context;

        public virtual AssetManager Assets => AssetManager.Instance;

        public virtual string PackageName => Device.App?.GetName().Name.ToLowerInvariant() ?? "app";

        public virtual PackageManager PackageManager => new PackageManager(this);

        public virtual Resources Resources => Android.Content.Res.Resources.Instance;

        /// <summary>
        /// The flags argument is ignored and this always returns true. The service is created on
        /// its first bind whatever the flags, while Android creates it only with Bind.AutoCreate
        /// and returns false when no service matches.
        /// </summary>
        public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags)
        {
            Device.BindService(service, conn);
            return true;
        }

        public virtual Java.IO.File GetExternalFilesDir(string type) => Device.Dir("files", type ?? string.Empty);

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);

        public string GetString(int resId) => this.Resources.GetString(resId);

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case ConnectivityService:
                    return new Android.Net.ConnectivityManager();
                case InputMethodService:
                    return new InputMethodManager();
                case WifiService:
                    return new Android.Net.Wifi.WifiManager();
                default:
                    return null;
            }
        }

        public string GetText(int resId) => this.Resources.GetString(resId);

        public virtual void StartActivity(Intent intent) => Device.StartActivity(intent);
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper()
        {
        }

        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Context BaseContext => Device.BaseContext;
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls)
        {
            this.PackageName = pkg;
            this.ClassName = cls;
        }

        public string ClassName { get; }

        public string PackageName { get; }
    }

    public class DialogClickEventArgs : EventArgs
    {
        internal DialogClickEventArgs(int which)
        {
            this.Which = which;
        }

        public int Which { get; }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionSendto = "android.intent.action.SENDTO";

        public Intent(Context packageContext, Type type)
        {
            this.Component = type;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            this.Action = action;
            this.Data = uri;
        }

        public Bundle Extras { get; private set; }

        internal string Action { get; }

        internal Type Component { get; }

        internal Android.Net.Uri Data { get; }

        internal ActivityFlags Flags { get; private set; }

        /// <summary>
        /// Only the action and the target's Data are kept. The title and the target's own action,
        /// flags and extras are dropped, whereas Android puts the target and the title into the
        /// chooser's extras.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title) => new Intent("android.intent.action.CHOOSER", target.Data);

        public Intent AddFlags(ActivityFlags flags)
        {
            this.Flags |= flags;
            return this;
        }

        public bool GetBooleanExtra(string name, bool defaultValue)
            => this.Extras != null && this.Extras.Map.TryGetValue(name, out var value) && value is bool b ? b : defaultValue;

        public Intent PutExtra(string name, string value)
        {
            (this.Extras ??= new Bundle()).Map[name] = value;
            return this;
        }

        public Intent PutExtra(string name, bool value)
        {
            (this.Extras ??= new Bundle()).Map[name] = value;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            this.Flags = flags;
            return this;
        }
    }

    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private static readonly Dictionary<string, SharedPreferences> All = new Dictionary<string, SharedPreferences>();
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly string file;

        private SharedPreferences(string name)
        {
            this.file = Path.Combine(Device.DataDir, "shared_prefs", name + ".xml");
            if (File.Exists(this.file))
            {
                foreach (var e in XDocument.Load(this.file).Root.Elements())
                {
                    this.values[(string)e.Attribute("name")] = e.Name.LocalName == "boolean" ? (bool)e.Attribute("value") : (object)e.Value;
                }
            }
        }

        public static SharedPreferences Get(string name)
        {
            lock (All)
            {
                if (!All.TryGetValue(name, out var prefs))
                {
                    All[name] = prefs = new SharedPreferences(name);
                }

                return prefs;
            }
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        public bool GetBoolean(string key, bool defValue)
        {
            lock (this.values) return this.values.TryGetValue(key, out var v) ? (bool)v : defValue;
        }

        public string GetString(string key, string defValue)
        {
            lock (this.values) return this.values.TryGetValue(key, out var v) ? (string)v : defValue;
        }

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly Dictionary<string, object> pending = new Dictionary<string, object>();
            private readonly SharedPreferences prefs;

            public Editor(SharedPreferences prefs)
            {
                this.prefs = prefs;
            }

            /// <summary>
            /// Writes to disk at once, on the calling thread, unlike Android's Apply, which updates
            /// memory and writes in the background.
            /// </summary>
            public void Apply() => this.Commit();

            public bool Commit()
            {
                var values = this.prefs.values;
                lock (values)
                {
                    foreach (var p in this.pending)
                    {
                        if (p.Value == null)
                        {
                            values.Remove(p.Key);
                        }
                        else
                        {
                            values[p.Key] = p.Value;
                        }
                    }

                    this.pending.Clear();
                    Directory.CreateDirectory(Path.GetDirectoryName(this.prefs.file));
                    new XElement("map", values.Select(p => p.Value is bool b
                        ? new XElement("boolean", new XAttribute("name", p.Key), new XAttribute("value", b))
                        : new XElement("string", new XAttribute("name", p.Key), p.Value))).Save(this.prefs.file);
                }

                // A failed write throws out of Save here rather than returning false as on
                // Android.
                return true;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value)
            {
                this.pending[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                this.pending[key] = value;
                return this;
            }
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    public enum ScreenOrientation
    {
        Landscape = 0,
        Portrait = 1,
        Sensor = 4,
        ReverseLandscape = 8,
        ReversePortrait = 9
    }

    public class PackageManager : Java.Lang.Object
    {
        private readonly Context context;

        internal PackageManager(Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// Only the app's own package resolves, to its MainLauncher activity; any other name gives
        /// null, even for packages Android would find.
        /// </summary>
        public Intent GetLaunchIntentForPackage(string packageName)
            => packageName == this.context.PackageName && Device.MainActivity != null ? new Intent(this.context, Device.MainActivity) : null;
    }
}

namespace Android.Content.Res
{
    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2
    }

    public sealed class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();

        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Device.AssetDir, fileName));
    }

    public class Configuration : Java.Lang.Object
    {
        public Java.Util.Locale Locale { get; set; } = SystemLocale();

        public Orientation Orientation { get; set; } = Orientation.Portrait;

        private static Java.Util.Locale SystemLocale()
        {
            var parts = CultureInfo.CurrentUICulture.Name.Split('-');
            return parts.Length == 2 && parts[1].Length == 2 ? new Java.Util.Locale(parts[0], parts[1]) : new Java.Util.Locale("en", "US");
        }
    }

    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();

        public Configuration Configuration { get; private set; } = new Configuration();

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        /// <summary>
        /// defPackage is ignored: the lookup is by type and name in the app's Resource class only,
        /// and gives 0 when unknown, as Android does.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage) => ResourceFiles.Id(defType, name);

        /// <summary>The name of a resource id (ids first), e.g. for the device console.</summary>
        public string GetResourceEntryName(int resid) => ResourceFiles.Name("id", resid) ?? ResourceFiles.Name("string", resid) ?? ResourceFiles.Name("layout", resid);

        public string GetString(int id) => ResourceFiles.String(id, this.Configuration.Locale.Language);

        public string[] GetStringArray(int id) => ResourceFiles.StringArray(id);

        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics)
        {
            // metrics is ignored and a null config keeps the current one, whereas Android applies
            // the given metrics too.
            this.Configuration = config ?? this.Configuration;
        }
    }
}

namespace Android.OS
{
    public interface IBinder
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }

    public static class Build
    {
        public static string Manufacturer => "Stand-in";

        public static string Model => "Android device";
    }

    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Map = new Dictionary<string, object>();

        public string GetString(string key) => this.Map.TryGetValue(key, out var value) ? value as string : null;

        public void PutString(string key, string value) => this.Map[key] = value;

        public void Remove(string key) => this.Map.Remove(key);
    }

    public static class Environment
    {
        public static string DirectoryDownloads => "Download";

        public static Java.IO.File RootDirectory => new Java.IO.File("/system");

        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => Device.Dir("storage", type);
    }

    public class RemoteException : Exception
    {
    }
}

namespace Android.Net
{
    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        public NetworkInfo ActiveNetworkInfo { get; } = new NetworkInfo();
    }

    public class NetworkInfo : Java.Lang.Object
    {
        /// <summary>
        /// Always reports a connected Wi-Fi network, whatever the host's network state.
        /// </summary>
        public bool IsConnected => true;

        public ConnectivityType Type => ConnectivityType.Wifi;
    }

    public sealed class Uri : Java.Lang.Object
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => this.text;
    }
}

namespace Android.Net.Wifi
{
    public class WifiInfo : Java.Lang.Object
    {
        public string BSSID => "02:00:00:00:00:00";
    }

    public class WifiManager : Java.Lang.Object
    {
        public WifiInfo ConnectionInfo { get; } = new WifiInfo();
    }
}

namespace Android.Util
{
    public interface IAttributeSet
    {
        string GetAttributeValue(string namespaceUri, string name);
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// Fixed values for a baseline-density screen; nothing reads the host display.
        /// </summary>
        public float Density { get; internal set; } = 1;

        public float Xdpi { get; internal set; } = 160;

        public float Ydpi { get; internal set; } = 160;
    }

    /// <summary>Writes to stderr as "level/tag: message".</summary>
    public static class Log
    {
        public static int Debug(string tag, string msg) => Write('D', tag, msg);

        public static int Debug(string tag, string format, params object[] args) => Write('D', tag, string.Format(format, args));

        public static int Error(string tag, string msg) => Write('E', tag, msg);

        public static int Info(string tag, string msg) => Write('I', tag, msg);

        public static int Info(string tag, string format, params object[] args) => Write('I', tag, string.Format(format, args));

        public static int Verbose(string tag, string msg) => Write('V', tag, msg);

        public static int Warn(string tag, string msg) => Write('W', tag, msg);

        public static int Warn(string tag, string format, params object[] args) => Write('W', tag, string.Format(format, args));

        public static int Wtf(string tag, string msg) => Write('F', tag, msg);

        /// <summary>
        /// Returns 0 rather than the number of bytes written, as Android's Log methods do.
        /// </summary>
        private static int Write(char level, string tag, string msg)
        {
            Console.Error.WriteLine(level + "/" + tag + ": " + msg);
            return 0;
        }
    }
}

namespace Android.Text
{
    public interface ISpanned : Java.Lang.ICharSequence
    {
    }

    public static class Html
    {
        /// <summary>
        /// Only removes tags, turning br forms into newlines, and decodes entities; Android's
        /// FromHtml also keeps styling as spans and breaks paragraphs, none of which happens here.
        /// </summary>
        public static ISpanned FromHtml(string source)
            => new Spanned(WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(source ?? string.Empty, @"<br\s*/?>", "\n"), "<[^>]*>", string.Empty)));

        private sealed class Spanned : Java.Lang.Object, ISpanned
        {
            private readonly string text;

            public Spanned(string text)
            {
                this.text = text;
            }

            public override string ToString() => this.text;
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
        internal TextChangedEventArgs(string text, int start, int before, int after)
        {
            this.Text = text;
            this.Start = start;
            this.BeforeCount = before;
            this.AfterCount = after;
        }

        public int AfterCount { get; }

        public int BeforeCount { get; }

        public int Start { get; }

        public string Text { get; }
    }
}

namespace Android.Graphics
{
    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap(byte[] data)
        {
            this.Data = data;
        }

        /// <summary>The image file's bytes, as decoded.</summary>
        public byte[] Data { get; }
    }

    public static class BitmapFactory
    {
        /// <summary>
        /// Nothing is decoded: the bitmap just keeps the selected bytes, so data Android could not
        /// decode, which gives null there, still gives a Bitmap here, and an offset or length past
        /// the end is not rejected.
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => data == null ? null : new Bitmap(data.Skip(offset).Take(length).ToArray());
    }
}
