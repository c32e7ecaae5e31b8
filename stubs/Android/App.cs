// Stand-in for Android (Mono.Android): Android.App (application, activities and their lifecycle, fragments,
// dialogs, action bar, services) and Android.Resource. Lifecycle work runs on the device's UI thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.Res;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android
{
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Content = 16908290;

            public const int Home = 16908332;
        }

        public sealed class Layout
        {
            /// <summary>The platform's one-TextView spinner row.</summary>
            public const int SimpleSpinnerItem = 17367048;
        }
    }
}

namespace Android.App
{
    public enum ActionBarNavigationMode
    {
        Standard = 0,
        List = 1
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public ConfigChanges ConfigurationChanges { get; set; }

        public string Icon { get; set; }

        public string Label { get; set; }

        public bool MainLauncher { get; set; }

        public bool NoHistory { get; set; }

        public string Theme { get; set; }

        public SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    public class Application : ContextWrapper
    {
        internal static Application Instance;

        public Application()
        {
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public static Context Context => Instance != null ? Instance : Device.BaseContext;

        public virtual void OnCreate()
        {
        }
    }

    public abstract class Service : ContextWrapper
    {
        public abstract IBinder OnBind(Intent intent);

        public virtual void OnCreate()
        {
        }

        public virtual void OnDestroy()
        {
        }

        /// <summary>A bound service lives while it is bound, so this does not end it.</summary>
        public void StopSelf()
        {
        }
    }

    public class Activity : ContextWrapper
    {
        private readonly FrameLayout content;
        private ActionBar actionBar;
        private bool destroyed;
        private FragmentManager fragmentManager;
        private LayoutInflater layoutInflater;
        private IMenu optionsMenu;
        private string title;

        public Activity()
        {
            this.content = new FrameLayout(this) { Id = 16908290 };
        }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            this.content = new FrameLayout(this) { Id = 16908290 };
        }

        public ActionBar ActionBar => this.actionBar ??= new ActionBar();

        /// <summary>The window's content frame holding the view set by SetContentView.</summary>
        public ViewGroup ContentView => this.content;

        public FragmentManager FragmentManager => this.fragmentManager ??= new FragmentManager(this);

        public Intent Intent { get; set; }

        public LayoutInflater LayoutInflater => this.layoutInflater ??= new LayoutInflater(this);

        public MenuInflater MenuInflater => new MenuInflater(this);

        /// <summary>The options menu, built by OnCreateOptionsMenu on first use (use it on the UI thread).</summary>
        public IMenu OptionsMenu
        {
            get
            {
                if (this.optionsMenu == null)
                {
                    var menu = new Menu(this.OnOptionsItemSelected, true);
                    this.OnCreateOptionsMenu(menu);
                    this.optionsMenu = menu;
                }

                return this.optionsMenu;
            }
        }

        public ScreenOrientation RequestedOrientation { get; set; }

        public string Title
        {
            get => this.title ?? this.GetType().GetCustomAttribute<ActivityAttribute>(false)?.Label;
            set => this.title = value;
        }

        public IWindowManager WindowManager => Android.Views.WindowManager.Instance;

        internal int LifeState { get; private set; }

        public View FindViewById(int id) => this.content.FindViewById(id);

        public T FindViewById<T>(int id)
            where T : View
            => (T)this.FindViewById(id);

        public void Finish() => Device.Post(() => Device.Finish(this));

        public virtual void OnBackPressed() => this.Finish();

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual bool OnTouchEvent(MotionEvent e) => false;

        public void Recreate() => Device.Post(() => Device.Recreate(this));

        public void RunOnUiThread(Action action)
        {
            if (Device.IsUiThread)
            {
                action();
            }
            else
            {
                Device.Post(action);
            }
        }

        public virtual void SetContentView(int layoutResID)
        {
            this.content.RemoveAllViews();
            this.LayoutInflater.Inflate(layoutResID, this.content, true);
        }

        public virtual void SetContentView(View view) => this.SetContent(view, null);

        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params) => this.SetContent(view, @params);

        internal void MoveTo(int target, Bundle saved = null)
        {
            while (this.LifeState < target && !this.destroyed)
            {
                switch (++this.LifeState)
                {
                    case 1:
                        this.OnCreate(saved);
                        break;
                    case 2:
                        if (saved != null)
                        {
                            this.OnRestoreInstanceState(saved);
                        }

                        break;
                    case 3:
                        this.OnResume();
                        break;
                }

                this.fragmentManager?.MoveAll(this.LifeState);
            }

            while (this.LifeState > target)
            {
                this.fragmentManager?.MoveAll(this.LifeState - 1);
                switch (this.LifeState--)
                {
                    case 3:
                        this.OnPause();
                        break;
                    case 1:
                        this.destroyed = true;
                        this.OnDestroy();
                        Device.DismissDialogsOf(this);
                        break;
                }
            }
        }

        internal void SaveState(Bundle outState) => this.OnSaveInstanceState(outState);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        private void SetContent(View view, ViewGroup.LayoutParams @params)
        {
            this.content.RemoveAllViews();
            if (@params != null)
            {
                view.LayoutParameters = @params;
            }

            this.content.AddView(view);
        }
    }

    public class ActionBar : Java.Lang.Object
    {
        private IOnNavigationListener navigationListener;

        internal ActionBar()
        {
        }

        public interface IOnNavigationListener
        {
            bool OnNavigationItemSelected(int itemPosition, long itemId);
        }

        public bool DisplayHomeAsUpEnabled { get; private set; }

        /// <summary>The list given to SetListNavigationCallbacks (for the device console).</summary>
        public ISpinnerAdapter NavigationAdapter { get; private set; }

        public ActionBarNavigationMode NavigationMode { get; set; }

        public int SelectedNavigationIndex { get; private set; }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => this.DisplayHomeAsUpEnabled = showHomeAsUp;

        public void SetListNavigationCallbacks(ISpinnerAdapter adapter, IOnNavigationListener callback)
        {
            this.NavigationAdapter = adapter;
            this.navigationListener = callback;
        }

        /// <summary>
        /// The stub passes the position itself as the item id, whereas Android passes the id the
        /// adapter gives that row; the two match only for adapters whose ids equal their positions.
        /// </summary>
        public void SetSelectedNavigationItem(int position)
        {
            this.SelectedNavigationIndex = position;
            this.navigationListener?.OnNavigationItemSelected(position, position);
        }
    }

    public class Dialog : Java.Lang.Object
    {
        internal DialogFragment Owner;

        public Dialog(Context context)
        {
            this.Context = context;
        }

        public bool Cancelable { get; private set; } = true;

        public View ContentView { get; private set; }

        public Context Context { get; }

        public bool IsShowing { get; private set; }

        public string Title { get; private set; }

        /// <summary>
        /// In this stub Cancel only dismisses the dialog, unlike Android, where cancelling also
        /// notifies a cancel listener; the stub has no such listener.
        /// </summary>
        public void Cancel() => this.Dismiss();

        public void Dismiss()
        {
            if (this.IsShowing)
            {
                this.Hide();
                var owner = this.Owner;
                this.Owner = null;
                owner?.Removed();
            }
        }

        public void SetCancelable(bool flag) => this.Cancelable = flag;

        public void SetContentView(View view) => this.ContentView = view;

        public void SetTitle(string title) => this.Title = title;

        public void Show()
        {
            this.IsShowing = true;
            Device.ShowDialog(this, true);
        }

        internal void Hide()
        {
            this.IsShowing = false;
            Device.ShowDialog(this, false);
        }
    }

    public class AlertDialog : Dialog
    {
        private readonly Dictionary<int, Button> buttons = new Dictionary<int, Button>();

        internal AlertDialog(Context context)
            : base(context)
        {
        }

        /// <summary>The list of SetItems, if any.</summary>
        public ListView ListView { get; private set; }

        public string Message { get; private set; }

        public Button GetButton(int whichButton) => this.buttons.TryGetValue(whichButton, out var button) ? button : null;

        public class Builder : Java.Lang.Object
        {
            private readonly Context context;
            private readonly List<Action<AlertDialog>> steps = new List<Action<AlertDialog>>();

            public Builder(Context context)
            {
                this.context = context;
            }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(this.context);
                this.steps.ForEach(step => step(dialog));
                return dialog;
            }

            public Builder SetCancelable(bool cancelable) => this.Add(d => d.SetCancelable(cancelable));

            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) => this.Add(d =>
            {
                d.ListView = new ListView(this.context);
                d.ListView.Adapter = new ArrayAdapter<string>(this.context, 0, items);
                d.ListView.ItemClick += (s, e) =>
                {
                    handler?.Invoke(d, new DialogClickEventArgs(e.Position));
                    d.Dismiss();
                };
            });

            public Builder SetMessage(int messageId) => this.SetMessage(this.context.GetString(messageId));

            public Builder SetMessage(string message) => this.Add(d => d.Message = message);

            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => this.SetNegativeButton(this.context.GetString(textId), handler);

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => this.AddButton(DialogButtonType.Negative, text, handler);

            public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) => this.AddButton(DialogButtonType.Neutral, this.context.GetString(textId), handler);

            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => this.SetPositiveButton(this.context.GetString(textId), handler);

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => this.AddButton(DialogButtonType.Positive, text, handler);

            public Builder SetTitle(int titleId) => this.SetTitle(this.context.GetString(titleId));

            public Builder SetTitle(string title) => this.Add(d => d.SetTitle(title));

            public Builder SetView(View view) => this.Add(d => d.SetContentView(view));

            public AlertDialog Show()
            {
                var dialog = this.Create();
                dialog.Show();
                return dialog;
            }

            private Builder Add(Action<AlertDialog> step)
            {
                this.steps.Add(step);
                return this;
            }

            /// <summary>A button nobody else listens to runs the handler and dismisses the dialog.</summary>
            private Builder AddButton(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler) => this.Add(d =>
            {
                var button = new Button(this.context) { Text = text };
                button.DefaultClick = () =>
                {
                    handler?.Invoke(d, new DialogClickEventArgs((int)which));
                    d.Dismiss();
                };
                d.buttons[(int)which] = button;
            });
        }
    }

    public class Fragment : Java.Lang.Object
    {
        internal int ContainerId;
        internal int LifeState;

        public Activity Activity { get; internal set; }

        public Resources Resources => this.Activity.Resources;

        public string Tag { get; internal set; }

        public View View { get; internal set; }

        public string GetString(int resId) => this.Resources.GetString(resId);

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnDestroy()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public void StartActivity(Intent intent) => this.Activity.StartActivity(intent);
    }

    public class DialogFragment : Fragment
    {
        private bool cancelable = true;

        public bool Cancelable
        {
            get => this.cancelable;
            set
            {
                this.cancelable = value;
                this.Dialog?.SetCancelable(value);
            }
        }

        public Dialog Dialog { get; internal set; }

        public void Dismiss()
        {
            if (this.Dialog != null && this.Dialog.IsShowing)
            {
                this.Dialog.Dismiss();
            }
            else
            {
                this.Removed();
            }
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(this.Activity);

        public override void OnStart()
        {
            this.Dialog?.SetCancelable(this.cancelable);
            this.Dialog?.Show();
        }

        public override void OnStop() => this.Dialog?.Hide();

        public void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();

        internal void Removed()
        {
            var manager = this.Activity?.FragmentManager;
            manager?.BeginTransaction().Remove(this).Commit();
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        private readonly Activity activity;
        private readonly List<Fragment> fragments = new List<Fragment>();

        internal FragmentManager(Activity activity)
        {
            this.activity = activity;
        }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        internal void Attach(Fragment fragment, int containerId, string tag)
        {
            if (this.activity.LifeState == 0 || this.fragments.Contains(fragment))
            {
                return;
            }

            fragment.Activity = this.activity;
            fragment.ContainerId = containerId;
            fragment.Tag = tag;
            this.fragments.Add(fragment);
            this.Move(fragment, this.activity.LifeState);
        }

        internal void Detach(Fragment fragment)
        {
            if (this.fragments.Remove(fragment))
            {
                this.Move(fragment, 0);
            }
        }

        internal void DetachContainer(int containerId)
        {
            foreach (var fragment in this.fragments.Where(f => f.ContainerId == containerId).ToList())
            {
                this.Detach(fragment);
            }
        }

        internal void MoveAll(int state) => this.fragments.ToList().ForEach(f => this.Move(f, state));

        private void Move(Fragment f, int target)
        {
            while (f.LifeState < target)
            {
                switch (++f.LifeState)
                {
                    case 1:
                        this.Create(f);
                        break;
                    case 2:
                        f.OnStart();
                        break;
                    case 3:
                        f.OnResume();
                        break;
                }
            }

            while (f.LifeState > target)
            {
                switch (f.LifeState--)
                {
                    case 3:
                        f.OnPause();
                        break;
                    case 2:
                        f.OnStop();
                        break;
                    case 1:
                        f.OnDestroy();
                        if (f is DialogFragment df && df.Dialog != null)
                        {
                            df.Dialog.Owner = null;
                            df.Dialog.Hide();
                        }

                        f.View?.Parent?.RemoveView(f.View);
                        f.Activity = null;
                        break;
                }
            }
        }

        private void Create(Fragment f)
        {
            // The stub always passes null as saved state here and to OnCreateDialog and
            // OnCreateView, so fragments never get state back, unlike Android, which hands them
            // the saved Bundle when they are recreated.
            f.OnCreate(null);
            var df = f as DialogFragment;
            if (df != null)
            {
                df.Dialog = df.OnCreateDialog(null);
                df.Dialog.Owner = df;
            }

            var container = df == null ? this.activity.FindViewById(f.ContainerId) as ViewGroup : null;
            f.View = f.OnCreateView(this.activity.LayoutInflater, container, null);
            if (f.View != null)
            {
                if (df != null)
                {
                    df.Dialog.SetContentView(f.View);
                }
                else
                {
                    container?.AddView(f.View);
                }

                f.OnViewCreated(f.View, null);
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager manager;
        private readonly List<Action> operations = new List<Action>();

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => this.Add(() => this.manager.Attach(fragment, containerViewId, null));

        public FragmentTransaction Add(Fragment fragment, string tag) => this.Add(() => this.manager.Attach(fragment, 0, tag));

        /// <summary>Runs the operations on the UI thread after the current work, as Android does.</summary>
        public int Commit()
        {
            var work = this.operations.ToList();
            Device.Post(() => work.ForEach(operation => operation()));
            // The stub always returns 0, whereas Android returns the back-stack entry id, or a
            // negative number when the transaction was not added to the back stack.
            return 0;
        }

        public FragmentTransaction Remove(Fragment fragment) => this.Add(() => this.manager.Detach(fragment));

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => this.Add(() =>
        {
            this.manager.DetachContainer(containerViewId);
            this.manager.Attach(fragment, containerViewId, null);
        });

        private FragmentTransaction Add(Action operation)
        {
            this.operations.Add(operation);
            return this;
        }
    }
}
