// Stand-in for Android (Mono.Android): Android.Views (+.Animations, .InputMethods). Views keep their state;
// LayoutInflater and MenuInflater build views and menus from the app's Resources/layout and Resources/menu XML.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;
using Android.Widget;

namespace Android.Views
{
    public enum SoftInput
    {
        AdjustPan = 0x20
    }

    public enum SurfaceOrientation
    {
        Rotation0 = 0,
        Rotation90 = 1,
        Rotation180 = 2,
        Rotation270 = 3
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public interface IMenu
    {
        IMenuItem FindItem(int id);

        IMenuItem GetItem(int index);

        /// <summary>Selects the item with this id (submenus included), as a tap on it does.</summary>
        bool PerformIdentifierAction(int id, int flags);

        int Size();
    }

    public interface IMenuItem
    {
        bool IsVisible { get; }

        int ItemId { get; }

        IMenu SubMenu { get; }

        string Title { get; }

        IMenuItem SetIcon(int iconRes);

        IMenuItem SetTitle(string title);
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    public class Display : Java.Lang.Object
    {
        internal Display()
        {
        }

        public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;

        public void GetMetrics(DisplayMetrics outMetrics)
        {
            outMetrics.Xdpi = 160;
            outMetrics.Ydpi = 160;
        }
    }

    public class KeyEvent : Java.Lang.Object
    {
    }

    public class MotionEvent : Java.Lang.Object
    {
    }

    public class View : Java.Lang.Object
    {
        private static readonly Binder Token = new Binder();
        private IOnClickListener clickListener;
        private ViewTreeObserver viewTreeObserver;

        public View(Context context, IAttributeSet attrs = null)
        {
            this.Context = context;
        }

        public event EventHandler Click;

        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public float Alpha { get; set; } = 1;

        public Context Context { get; }

        public bool Enabled { get; set; } = true;

        public bool Focusable { get; set; }

        public int Id { get; set; } = -1;

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public ViewGroup Parent { get; internal set; }

        public Java.Lang.Object Tag { get; set; }

        public int Top => 0;

        public ViewTreeObserver ViewTreeObserver => this.viewTreeObserver ??= new ViewTreeObserver();

        public ViewStates Visibility { get; set; }

        /// <summary>
        /// Every view shares one static token, attached or not, unlike Android, where a view that
        /// is not attached to a window gives null.
        /// </summary>
        public IBinder WindowToken => Token;

        internal Action DefaultClick { get; set; }

        public View FindViewById(int id) => this.Find(id);

        public T FindViewById<T>(int id)
            where T : View
            => (T)this.Find(id);

        public void Invalidate()
        {
        }

        /// <summary>A tap: does nothing on a disabled view, else calls the click listener and Click handlers.</summary>
        public virtual bool PerformClick()
        {
            // Here a disabled view ignores the tap and returns false. Android's performClick does
            // not check Enabled and still calls the click listener.
            if (!this.Enabled)
            {
                return false;
            }

            if (this.clickListener == null && this.Click == null)
            {
                this.DefaultClick?.Invoke();
                return this.DefaultClick != null;
            }

            this.clickListener?.OnClick(this);
            this.Click?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public bool Post(Action action)
        {
            Device.Post(action);
            return true;
        }

        /// <summary>
        /// Only Visibility is checked here. Android also refuses focus to a view that is not
        /// focusable, so the Focusable flag set by the inflater has no effect on this result.
        /// </summary>
        public bool RequestFocus() => this.Visibility == ViewStates.Visible;

        public void SetBackgroundResource(int resid)
        {
        }

        public void SetOnClickListener(IOnClickListener l) => this.clickListener = l;

        public void StartAnimation(Animation animation)
        {
        }

        internal virtual View Find(int id) => id == this.Id ? this : null;
    }

    public abstract class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        protected ViewGroup(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }

        public int ChildCount => this.children.Count;

        public void AddView(View child)
        {
            // A child that already has a parent is moved here. Android throws
            // IllegalStateException and requires removeView on the old parent first.
            child.Parent?.RemoveView(child);
            child.Parent = this;
            child.LayoutParameters ??= this.GenerateLayoutParams();
            this.children.Add(child);
        }

        public View GetChildAt(int index) => index >= 0 && index < this.children.Count ? this.children[index] : null;

        public void RemoveAllViews()
        {
            this.children.ForEach(c => c.Parent = null);
            this.children.Clear();
        }

        public void RemoveView(View view)
        {
            if (this.children.Remove(view))
            {
                view.Parent = null;
            }
        }

        /// <summary>
        /// Every group here defaults to width -1 (match parent) and height -2 (wrap content). In
        /// Android the default layout params differ by layout class; FrameLayout, for one, matches
        /// the parent in both directions.
        /// </summary>
        internal virtual LayoutParams GenerateLayoutParams() => new MarginLayoutParams(-1, -2);

        internal override View Find(int id) => id == this.Id ? this : this.children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);

        public class LayoutParams : Java.Lang.Object
        {
            public LayoutParams(int width, int height)
            {
                this.Width = width;
                this.Height = height;
            }

            public int Height { get; set; }

            public int Width { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height)
                : base(width, height)
            {
            }

            public int BottomMargin { get; set; }

            public int LeftMargin { get; set; }

            public int RightMargin { get; set; }

            public int TopMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                this.LeftMargin = left;
                this.TopMargin = top;
                this.RightMargin = right;
                this.BottomMargin = bottom;
            }
        }
    }

    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        internal ViewTreeObserver()
        {
        }

        public event EventHandler GlobalLayout;

        internal void DispatchGlobalLayout() => this.GlobalLayout?.Invoke(this, EventArgs.Empty);
    }

    public class LayoutInflater : Java.Lang.Object
    {
        private const string AndroidNs = "http://schemas.android.com/apk/res/android";
        private static readonly Dictionary<string, Type> AppTypes = new Dictionary<string, Type>();
        private readonly Context context;

        internal LayoutInflater(Context context)
        {
            this.context = context;
        }

        public View Inflate(int resource, ViewGroup root) => this.Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = this.Build(ResourceFiles.Xml("layout", resource));
            if (root == null)
            {
                return view;
            }

            view.LayoutParameters = root.GenerateLayoutParams();
            if (!attachToRoot)
            {
                return view;
            }

            root.AddView(view);
            return root;
        }

        internal static LayoutInflater From(Context context) => (context as App.Activity)?.LayoutInflater ?? new LayoutInflater(context);

        private static Type ViewType(XElement e)
        {
            var name = e.Name.LocalName == "view" ? (string)e.Attribute("class") : e.Name.LocalName;
            Type type;
            if (name.Contains('.'))
            {
                lock (AppTypes)
                {
                    if (!AppTypes.TryGetValue(name, out type))
                    {
                        AppTypes[name] = type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(Device.Types)
                            .FirstOrDefault(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase));
                    }
                }
            }
            else
            {
                var assembly = typeof(View).Assembly;
                type = assembly.GetType("Android.Widget." + name) ?? assembly.GetType("Android.Views." + name) ?? assembly.GetType("Android.Webkit." + name);
            }

            // An unknown tag or class becomes a FrameLayout (if it has child elements) or a plain
            // View. Android throws an InflateException instead.
            return type != null && !type.IsAbstract && typeof(View).IsAssignableFrom(type) ? type : e.HasElements ? typeof(FrameLayout) : typeof(View);
        }

        private View Build(XElement e)
        {
            View view;
            if (e.Name.LocalName == "include")
            {
                view = this.Build(ResourceFiles.Xml("layout", ResourceFiles.Ref((string)e.Attribute("layout"))));
            }
            else
            {
                view = (View)Activator.CreateInstance(ViewType(e), this.context, new XmlAttributes(e));
                if (view is ViewGroup group)
                {
                    foreach (var child in e.Elements())
                    {
                        group.AddView(this.Build(child));
                    }
                }
            }

            // Only id, tag, visibility, enabled, focusable, text, hint and checked are applied
            // here. Every other XML attribute is ignored, unlike Android, which applies them all.
            string A(string name) => (string)e.Attribute(XName.Get(name, AndroidNs));
            if (A("id") != null)
            {
                view.Id = ResourceFiles.Ref(A("id"));
            }

            if (A("tag") != null)
            {
                view.Tag = new Java.Lang.String(A("tag"));
            }

            if (A("visibility") != null)
            {
                view.Visibility = A("visibility") == "gone" ? ViewStates.Gone : A("visibility") == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            }

            view.Enabled &= A("enabled") != "false";
            view.Focusable |= A("focusable") == "true";
            if (view is TextView text)
            {
                text.Text = A("text") != null ? ResourceFiles.Text(this.context, A("text")) : text.Text;
                text.Hint = A("hint") != null ? ResourceFiles.Text(this.context, A("hint")) : text.Hint;
            }

            if (view is CompoundButton button && A("checked") == "true")
            {
                button.Checked = true;
            }

            return view;
        }

        private sealed class XmlAttributes : Java.Lang.Object, IAttributeSet
        {
            private readonly XElement element;

            public XmlAttributes(XElement element)
            {
                this.element = element;
            }

            public string GetAttributeValue(string namespaceUri, string name) => (string)this.element.Attribute(XName.Get(name, namespaceUri ?? string.Empty));
        }
    }

    public class MenuInflater : Java.Lang.Object
    {
        private readonly Context context;

        internal MenuInflater(Context context)
        {
            this.context = context;
        }

        public void Inflate(int menuRes, IMenu menu) => ((Menu)menu).Load(ResourceFiles.Xml("menu", menuRes), this.context);
    }

    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        private const string AndroidNs = "http://schemas.android.com/apk/res/android";
        private readonly List<IMenuItem> items = new List<IMenuItem>();
        private readonly Func<IMenuItem, bool> selected;
        private readonly bool home;

        public Menu(Func<IMenuItem, bool> selected, bool home = false)
        {
            this.selected = selected;
            this.home = home;
        }

        public IMenuItem FindItem(int id)
            => this.items.FirstOrDefault(i => i.ItemId == id) ?? this.items.Select(i => i.SubMenu?.FindItem(id)).FirstOrDefault(i => i != null);

        public IMenuItem GetItem(int index) => this.items[index];

        public bool PerformIdentifierAction(int id, int flags)
        {
            var item = this.FindItem(id) ?? (this.home && id == Android.Resource.Id.Home ? new MenuItem(id, null, null) : null);
            return item != null && this.selected(item);
        }

        public int Size() => this.items.Count;

        internal void Load(XElement e, Context context)
        {
            foreach (var child in e.Elements())
            {
                if (child.Name.LocalName == "group")
                {
                    this.Load(child, context);
                }
                else if (child.Name.LocalName == "item")
                {
                    string A(string name) => (string)child.Attribute(XName.Get(name, AndroidNs));
                    var sub = child.Element("menu") == null ? null : new Menu(this.selected);
                    sub?.Load(child.Element("menu"), context);
                    this.items.Add(new MenuItem(ResourceFiles.Ref(A("id")), A("title") == null ? null : ResourceFiles.Text(context, A("title")), sub) { IsVisible = A("visible") != "false" });
                }
            }
        }
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        public MenuItem(int id, string title, IMenu subMenu)
        {
            this.ItemId = id;
            this.Title = title;
            this.SubMenu = subMenu;
        }

        public bool IsVisible { get; set; } = true;

        public int ItemId { get; }

        public IMenu SubMenu { get; }

        public string Title { get; private set; }

        /// <summary>
        /// The icon resource is ignored and nothing is stored, unlike Android, which sets the
        /// item's icon.
        /// </summary>
        public IMenuItem SetIcon(int iconRes) => this;

        public IMenuItem SetTitle(string title)
        {
            this.Title = title;
            return this;
        }
    }

    internal sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        internal static readonly WindowManager Instance = new WindowManager();

        public Display DefaultDisplay { get; } = new Display();
    }
}

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object
    {
    }

    public static class AnimationUtils
    {
        /// <summary>
        /// The id is ignored and an empty animation is always returned. Android loads the animation
        /// resource and throws Resources.NotFoundException for an unknown id.
        /// </summary>
        public static Animation LoadAnimation(Context context, int id) => new Animation();
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0
    }

    public enum ImeAction
    {
        Search = 3
    }

    public enum ShowFlags
    {
        Forced = 2
    }

    public class InputMethodManager : Java.Lang.Object
    {
        /// <summary>
        /// Both calls change nothing and always return true. Android's InputMethodManager can
        /// return false, for example when the view or window is not the one being served.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => true;

        public bool ShowSoftInput(View view, ShowFlags flags) => true;
    }
}
