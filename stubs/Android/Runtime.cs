// Stand-in for Android (Mono.Android): Android.Runtime and the device itself (UI thread, activity stack,
// dialogs, toasts, the app's resources read from the files copied next to the app).
//
// What the device console uses (everything else is the Android API the app calls):
//   Device.Start(appAssembly)          creates the [Application] class, runs its OnCreate, then starts the
//                                      MainLauncher activity (both on the UI thread, waits for them)
//   Device.Run(action) / Run(func)     runs on the UI thread and waits, rethrowing what it threw;
//   Device.Post(action)                queues on the UI thread (uncaught exceptions there go to stderr)
//   Device.Activities, CurrentActivity the back stack (top last); Activity.ContentView is its view tree,
//                                      Activity.OptionsMenu its options menu, Activity.ActionBar its action bar
//   Device.CurrentDialog / Dialogs     open dialogs (Dialog.Title, ContentView; AlertDialog.Message, ListView,
//                                      GetButton((int)DialogButtonType.X).PerformClick())
//   Device.CurrentPopupMenu, LastToast the shown popup menu, the last toast's text
//   Device.Back()                      closes the popup menu, else cancels a cancelable dialog, else calls the
//                                      current activity's OnBackPressed
//   View.PerformClick(), TextView.Text = "..." (raises TextChanged), TextView.OnEditorAction(ImeAction),
//   AdapterView.PerformItemClick(view, position, id) (ExpandableListView: flat position, groups toggle),
//   IMenu.PerformIdentifierAction(itemId, 0) (options menu, popup menu, android Home id),
//   ActionBar.SetSelectedNavigationItem(i), Resources.GetResourceEntryName(id) for the names of ids.
// Files: Device.ResourceDir (default <app dir>/Resources: layout/, menu/, values*/), Device.AssetDir
// (<app dir>/Assets), Device.DataDir (env ANDROID_STANDIN_DATA, default ~/.android-standin; home/Documents is the
// app's private files folder, Environment.SpecialFolder.Personal, as HOME is pointed at home/ on Start; shared_prefs/,
// files/, storage/). Device.ResourceClass is the app's Resource class (found by reflection, settable).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Widget;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        /// <summary>
        /// Only DoNotTransfer is defined, unlike Mono.Android, which also has the
        /// reference-transferring values.
        /// </summary>
        DoNotTransfer = 0
    }

    public static class ResourceIdManager
    {
        private static bool done;

        /// <summary>Lets the app's Resource class copy its ids into the libraries' Resource classes, once.</summary>
        public static void UpdateIdValues()
        {
            if (done)
            {
                return;
            }

            done = true;
            try
            {
                Device.ResourceClass?.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static)?.Invoke(null, null);
            }
            catch (Exception e)
            {
                Log.Warn("ResourceIdManager", e.Message);
            }
        }
    }

    /// <summary>The device: one UI thread, the activity stack, dialogs and toasts, the app's files.</summary>
    public static class Device
    {
        internal static readonly Context BaseContext = new DeviceContext();
        private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
        private static readonly List<Activity> Stack = new List<Activity>();
        private static readonly List<Dialog> OpenDialogs = new List<Dialog>();
        private static readonly Dictionary<Type, Service> Services = new Dictionary<Type, Service>();
        private static readonly Thread UiThread = new Thread(Loop) { IsBackground = true, Name = "main" };
        private static Type resourceClass;

        static Device()
        {
            UiThread.Start();
        }

        public static Assembly App { get; private set; }

        public static string DataDir { get; set; } = DefaultDataDir();

        public static string ResourceDir { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static string AssetDir { get; set; } = Path.Combine(AppContext.BaseDirectory, "Assets");

        public static Type ResourceClass
        {
            get => resourceClass ??= FindResourceClass();
            set => resourceClass = value;
        }

        public static IReadOnlyList<Activity> Activities
        {
            get { lock (Stack) return Stack.ToArray(); }
        }

        public static Activity CurrentActivity
        {
            get { lock (Stack) return Stack.LastOrDefault(); }
        }

        public static IReadOnlyList<Dialog> Dialogs
        {
            get { lock (OpenDialogs) return OpenDialogs.ToArray(); }
        }

        public static Dialog CurrentDialog
        {
            get { lock (OpenDialogs) return OpenDialogs.LastOrDefault(); }
        }

        public static PopupMenu CurrentPopupMenu { get; internal set; }

        public static string LastToast { get; internal set; }

        public static bool IsUiThread => Thread.CurrentThread == UiThread;

        internal static Type MainActivity { get; private set; }

        /// <summary>Starts the app as Android does: the [Application] class, then the MainLauncher activity.</summary>
        public static void Start(Assembly app)
        {
            App = app;
            var home = Path.Combine(DataDir, "home");
            Directory.CreateDirectory(Path.Combine(home, "Documents"));
            System.Environment.SetEnvironmentVariable("HOME", home);
            var types = Types(app);
            MainActivity = types.First(t => t.GetCustomAttribute<ActivityAttribute>(false)?.MainLauncher == true);
            Run(() =>
            {
                var type = types.FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.IsDefined(typeof(ApplicationAttribute), false));
                Application.Instance = type == null ? new Application() : (Application)Create(type);
                Application.Instance.OnCreate();
            });
            Run(() => Application.Context.StartActivity(new Intent(Application.Context, MainActivity)));
        }

        public static void Post(Action action) => Queue.Add(action);

        public static void Run(Action action)
        {
            if (IsUiThread)
            {
                action();
                return;
            }

            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }

            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        public static T Run<T>(Func<T> func)
        {
            var result = default(T);
            Run(() => { result = func(); });
            return result;
        }

        public static void Back() => Run(() =>
        {
            var dialog = CurrentDialog;
            if (CurrentPopupMenu != null)
            {
                CurrentPopupMenu.Dismiss();
            }
            else if (dialog == null)
            {
                CurrentActivity?.OnBackPressed();
            }
            else if (dialog.Cancelable)
            {
                dialog.Cancel();
            }
        });

        /// <summary>
        /// Unlike Android, which throws ActivityNotFoundException when nothing handles an intent,
        /// an implicit intent with an action is only logged and dropped here, and one with neither
        /// an activity class nor an action throws InvalidOperationException.
        /// </summary>
        internal static void StartActivity(Intent intent)
        {
            if (intent == null)
            {
                throw new ArgumentNullException(nameof(intent));
            }

            if (intent.Component == null || !typeof(Activity).IsAssignableFrom(intent.Component))
            {
                if (intent.Action == null)
                {
                    throw new InvalidOperationException("No Activity found to handle Intent");
                }

                Log.Info("ActivityManager", "No activity on this device handles " + intent.Action);
                return;
            }

            Post(() => Launch(intent));
        }

        internal static void Finish(Activity activity)
        {
            lock (Stack)
            {
                if (!Stack.Contains(activity))
                {
                    return;
                }
            }

            var top = activity == CurrentActivity;
            activity.MoveTo(Math.Min(activity.LifeState, 2));
            lock (Stack) Stack.Remove(activity);
            if (top)
            {
                CurrentActivity?.MoveTo(3);
            }

            activity.MoveTo(0);
        }

        internal static void Recreate(Activity activity)
        {
            int index;
            lock (Stack) index = Stack.IndexOf(activity);
            if (index < 0)
            {
                return;
            }

            var state = activity.LifeState;
            var saved = new Bundle();
            activity.MoveTo(Math.Min(state, 2));
            activity.SaveState(saved);
            activity.MoveTo(0);
            var created = (Activity)Create(activity.GetType());
            created.Intent = activity.Intent;
            lock (Stack) Stack[index] = created;
            created.MoveTo(Math.Max(state, 1), saved);
        }

        internal static void BindService(Intent intent, IServiceConnection connection) => Post(() =>
        {
            if (!Services.TryGetValue(intent.Component, out var service))
            {
                Services[intent.Component] = service = (Service)Create(intent.Component);
                service.OnCreate();
            }

            connection.OnServiceConnected(new ComponentName(service.PackageName, intent.Component.FullName), service.OnBind(intent));
        });

        internal static void ShowDialog(Dialog dialog, bool show)
        {
            lock (OpenDialogs)
            {
                OpenDialogs.Remove(dialog);
                if (show)
                {
                    OpenDialogs.Add(dialog);
                }
            }
        }

        internal static void DismissDialogsOf(Context context)
        {
            foreach (var dialog in Dialogs.Where(d => d.Context == context))
            {
                ShowDialog(dialog, false);
            }
        }

        internal static Java.IO.File Dir(params string[] parts)
        {
            var path = Path.Combine(new[] { DataDir }.Concat(parts).ToArray());
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        internal static Type[] Types(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null).ToArray();
            }
        }

        internal static object Create(Type type)
        {
            var jni = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
            return jni != null ? jni.Invoke(new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }) : Activator.CreateInstance(type, true);
        }

        private static void Launch(Intent intent)
        {
            // Only ClearTask with NewTask, and ClearTop, are honoured; other launch flags and the
            // activities' launch modes are ignored, so each launch creates a new instance.
            if ((intent.Flags & ActivityFlags.ClearTask) != 0 && (intent.Flags & ActivityFlags.NewTask) != 0)
            {
                foreach (var old in Activities.Reverse())
                {
                    old.MoveTo(0);
                    lock (Stack) Stack.Remove(old);
                }
            }
            else if ((intent.Flags & ActivityFlags.ClearTop) != 0)
            {
                foreach (var old in Activities.SkipWhile(a => a.GetType() != intent.Component).Reverse())
                {
                    old.MoveTo(0);
                    lock (Stack) Stack.Remove(old);
                }
            }

            var previous = CurrentActivity;
            previous?.MoveTo(Math.Min(previous.LifeState, 2));
            var activity = (Activity)Create(intent.Component);
            activity.Intent = intent;
            lock (Stack) Stack.Add(activity);
            activity.MoveTo(3);
            if (previous != null && previous.GetType().GetCustomAttribute<ActivityAttribute>(false)?.NoHistory == true)
            {
                previous.MoveTo(0);
                lock (Stack) Stack.Remove(previous);
            }
            else
            {
                previous?.MoveTo(1);
            }
        }

        private static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new UiContext());
            foreach (var action in Queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("E/AndroidRuntime: uncaught exception on the UI thread: " + e);
                }
            }
        }

        private static string DefaultDataDir()
        {
            var home = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
            return System.Environment.GetEnvironmentVariable("ANDROID_STANDIN_DATA")
                ?? Path.Combine(string.IsNullOrEmpty(home) ? Path.GetTempPath() : home, ".android-standin");
        }

        private static Type FindResourceClass()
        {
            return (App != null ? new[] { App } : AppDomain.CurrentDomain.GetAssemblies())
                .SelectMany(Types)
                .Where(t => t.Name == "Resource" && !t.IsNested && t.GetNestedType("Layout") != null && t.Assembly != typeof(Device).Assembly)
                .OrderByDescending(t => Types(t.Assembly).Any(x => x.IsDefined(typeof(ApplicationAttribute), false)))
                .FirstOrDefault();
        }

        private sealed class DeviceContext : Context
        {
        }

        private sealed class UiContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => Device.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => Run(() => d(state));

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    /// <summary>The app's resources: names and ids from its Resource class, files under Device.ResourceDir.</summary>
    internal static class ResourceFiles
    {
        private static readonly Dictionary<string, Dictionary<string, string>> Strings = new Dictionary<string, Dictionary<string, string>>();
        private static Dictionary<string, int> ids;
        private static Dictionary<(string, int), string> names;

        public static int Id(string kind, string name)
        {
            Load();
            return ids != null && ids.TryGetValue(kind.ToLowerInvariant() + "/" + name, out var id) ? id : 0;
        }

        public static string Name(string kind, int id)
        {
            Load();
            return names.TryGetValue((kind, id), out var name) ? name : null;
        }

        /// <summary>The id of a reference such as "@+id/x" or "@layout/y"; 0 when unknown.</summary>
        public static int Ref(string reference)
        {
            var m = Regex.Match(reference ?? string.Empty, @"^@\+?(\w+)/(\w+)$");
            return m.Success ? Id(m.Groups[1].Value, m.Groups[2].Value) : 0;
        }

        public static string Text(Context context, string value)
            => value.StartsWith("@string/", StringComparison.Ordinal) ? context.GetString(Ref(value)) : Unescape(value);

        public static string String(int id, string language)
        {
            // A missing id or string throws KeyNotFoundException here, where Android throws
            // Resources.NotFoundException.
            var name = Name("string", id) ?? throw new KeyNotFoundException("String resource ID #0x" + id.ToString("x"));
            // Only values-<language> and then values are searched, so region folders such as
            // values-en-rUS, which Android would pick first, are never read.
            foreach (var folder in new[] { "values-" + language, "values" })
            {
                if (Values(folder).TryGetValue(name, out var text))
                {
                    return text;
                }
            }

            throw new KeyNotFoundException("String resource '" + name + "' is not in " + Path.Combine(Device.ResourceDir, "values"));
        }

        /// <summary>The items of a string-array in values/.</summary>
        public static string[] StringArray(int id)
        {
            var name = Name("array", id) ?? throw new KeyNotFoundException("Array resource ID #0x" + id.ToString("x"));
            // Arrays are read from values/ only, with no language folders, unlike Android, which
            // localizes string-arrays as it does strings.
            var dir = Path.Combine(Device.ResourceDir, "values");
            var array = Directory.GetFiles(dir, "*.xml").SelectMany(f => XDocument.Load(f).Root.Elements("string-array")).FirstOrDefault(e => (string)e.Attribute("name") == name);
            return array?.Elements("item").Select(e => Unescape(e.Value)).ToArray() ?? throw new KeyNotFoundException("Array resource '" + name + "' is not in " + dir);
        }

        public static XElement Xml(string folder, int id)
        {
            var kind = folder == "anim" ? "animation" : folder;
            var name = Name(kind, id) ?? throw new KeyNotFoundException("Resource ID #0x" + id.ToString("x") + " is no " + kind);
            var dir = Path.Combine(Device.ResourceDir, folder);
            var file = Directory.Exists(dir) ? Directory.EnumerateFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) : null;
            return XDocument.Load(file ?? throw new FileNotFoundException("No " + folder + " file for " + name, Path.Combine(dir, name + ".xml"))).Root;
        }

        private static void Load()
        {
            if (ids != null)
            {
                return;
            }

            var type = Device.ResourceClass;
            var i = new Dictionary<string, int>();
            var n = new Dictionary<(string, int), string>();
            foreach (var kind in type?.GetNestedTypes() ?? Type.EmptyTypes)
            {
                foreach (var field in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    var id = (int)field.GetValue(null);
                    i[kind.Name.ToLowerInvariant() + "/" + field.Name] = id;
                    n.TryAdd((kind.Name.ToLowerInvariant(), id), field.Name);
                }
            }

            names = n;
            ids = type != null ? i : null;
        }

        private static Dictionary<string, string> Values(string folder)
        {
            lock (Strings)
            {
                if (!Strings.TryGetValue(folder, out var values))
                {
                    Strings[folder] = values = new Dictionary<string, string>();
                    var dir = Path.Combine(Device.ResourceDir, folder);
                    foreach (var file in Directory.Exists(dir) ? Directory.GetFiles(dir, "*.xml") : Array.Empty<string>())
                    {
                        foreach (var e in XDocument.Load(file).Root.Elements("string"))
                        {
                            values[(string)e.Attribute("name")] = Unescape(e.Value);
                        }
                    }
                }

                return values;
            }
        }

        private static string Unescape(string s)
        {
            // Only surrounding double quotes and backslash escapes are handled; Android's resource
            // compiler also collapses whitespace outside quotes, which this keeps as written.
            s = s.Length > 1 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;
            return Regex.Replace(s, @"\\u([0-9a-fA-F]{4})|\\(.)", m => m.Groups[1].Success
                ? ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString()
                : m.Groups[2].Value == "n" ? "\n" : m.Groups[2].Value == "t" ? "\t" : m.Groups[2].Value);
        }
    }
}
