// Stand-in for Android (Mono.Android): Android.Widget and Android.Webkit. Widgets keep their state and raise
// their events; adapter views build one child view per item (all items, there is no scrolling) when the
// adapter is set or reports a change. The web view remembers what it loads and the scripts it is given; it runs none.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public enum ScrollState
    {
        Idle = 0
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public interface IAdapter
    {
        int Count { get; }

        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
    }

    public interface IExpandableListAdapter
    {
        int GroupCount { get; }

        bool HasStableIds { get; }

        Java.Lang.Object GetChild(int groupPosition, int childPosition);

        long GetChildId(int groupPosition, int childPosition);

        View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);

        int GetChildrenCount(int groupPosition);

        Java.Lang.Object GetGroup(int groupPosition);

        long GetGroupId(int groupPosition);

        View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);

        bool IsChildSelectable(int groupPosition, int childPosition);
    }

    internal interface IObservableAdapter
    {
        event Action Changed;
    }

    public class TextView : View
    {
        private IOnEditorActionListener editorActionListener;
        private string text = string.Empty;

        public TextView(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public interface IOnEditorActionListener
        {
            bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e);
        }

        public string Hint { get; set; }

        /// <summary>Setting it (also by typing) raises TextChanged.</summary>
        public string Text
        {
            get => this.text;
            set
            {
                var before = this.text.Length;
                this.text = value ?? string.Empty;
                this.TextChanged?.Invoke(this, new TextChangedEventArgs(this.text, 0, before, this.text.Length));
            }
        }

        public Java.Lang.ICharSequence TextFormatted
        {
            get => new Java.Lang.String(this.text);
            set => this.Text = value?.ToString();
        }

        /// <summary>The keyboard's action key (e.g. Search) on this field.</summary>
        public bool OnEditorAction(ImeAction actionCode) => this.editorActionListener != null && this.editorActionListener.OnEditorAction(this, actionCode, null);

        public void SetOnEditorActionListener(IOnEditorActionListener l) => this.editorActionListener = l;
    }

    public class EditText : TextView
    {
        public EditText(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }
    }

    public abstract class CompoundButton : Button
    {
        protected CompoundButton(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }

        public bool Checked { get; set; }

        /// <summary>Toggles Checked, then calls the click handlers.</summary>
        public override bool PerformClick()
        {
            // A disabled button neither toggles nor clicks here. Android's performClick ignores
            // Enabled.
            if (!this.Enabled)
            {
                return false;
            }

            this.Toggle();
            base.PerformClick();
            return true;
        }

        public virtual void Toggle() => this.Checked = !this.Checked;
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }
    }

    /// <summary>A tap checks it (it does not uncheck) and unchecks the others of its group.</summary>
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }

        public override void Toggle() => (this.Parent as RadioGroup)?.Check(this.Id);
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }

        public int CheckedRadioButtonId => this.Buttons().FirstOrDefault(b => b.Checked)?.Id ?? -1;

        public void Check(int id)
        {
            foreach (var button in this.Buttons())
            {
                button.Checked = button.Id == id;
            }
        }

        private IEnumerable<RadioButton> Buttons() => Enumerable.Range(0, this.ChildCount).Select(this.GetChildAt).OfType<RadioButton>();
    }

    public class ImageView : View
    {
        public ImageView(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }

        /// <summary>The bitmap last given to <see cref="SetImageBitmap"/>.</summary>
        public Android.Graphics.Bitmap Bitmap { get; private set; }

        public void SetImageBitmap(Android.Graphics.Bitmap bm)
        {
            this.Bitmap = bm;
        }

        /// <summary>
        /// The resource is ignored and Bitmap keeps its last value. Android sets the drawable.
        /// </summary>
        public void SetImageResource(int resId)
        {
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Any value is stored. Android clamps progress to the range from zero to the bar's max.
        /// </summary>
        public int Progress { get; set; }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }
    }

    /// <summary>
    /// Any number of children is accepted. Android's ScrollView throws IllegalStateException when a
    /// second direct child is added.
    /// </summary>
    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Android's RelativeLayout defaults to wrap content in both directions, where this stub
        /// uses width -1 (match parent).
        /// </summary>
        internal override ViewGroup.LayoutParams GenerateLayoutParams() => new LayoutParams(-1, -2);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        private object adapter;
        private bool building;

        protected AdapterView(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public virtual int Count => (this.adapter as IAdapter)?.Count ?? 0;

        /// <summary>
        /// All items are built as children and nothing scrolls, so the visible range is always 0 to
        /// Count - 1. In Android it follows the scroll position.
        /// </summary>
        public int FirstVisiblePosition => 0;

        public int LastVisiblePosition => this.Count - 1;

        public int SelectedItemPosition { get; private set; } = -1;

        internal object RawAdapter
        {
            get => this.adapter;
            set
            {
                if (this.adapter is IObservableAdapter old)
                {
                    old.Changed -= this.Rebuild;
                }

                this.adapter = value;
                if (value is IObservableAdapter now)
                {
                    now.Changed += this.Rebuild;
                }

                this.Rebuild();
            }
        }

        /// <summary>A tap on the item at this position: raises ItemClick.</summary>
        public virtual bool PerformItemClick(View view, int position, long id)
        {
            if (this.ItemClick == null)
            {
                return false;
            }

            this.ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        public void SetSelection(int position) => this.SelectedItemPosition = position;

        internal virtual void Fill()
        {
            var items = this.adapter as IAdapter;
            for (var i = 0; i < (items?.Count ?? 0); i++)
            {
                // The convertView argument is always null here. Android passes recycled views to
                // be reused.
                this.AddItem(items.GetView(i, null, this));
            }
        }

        internal void AddItem(View view)
        {
            if (view != null)
            {
                this.AddView(view);
            }
        }

        /// <summary>Rebuilds the item views; a change reported while building is part of this build.</summary>
        internal void Rebuild()
        {
            if (this.building)
            {
                return;
            }

            this.building = true;
            try
            {
                this.RemoveAllViews();
                this.Fill();
            }
            finally
            {
                this.building = false;
            }

            this.ViewTreeObserver.DispatchGlobalLayout();
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                this.Parent = parent;
                this.View = view;
                this.Position = position;
                this.Id = id;
            }

            public long Id { get; }

            public AdapterView Parent { get; }

            public int Position { get; }

            public View View { get; }
        }
    }

    public abstract class AbsListView : AdapterView
    {
        protected AbsListView(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }

        public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;

        public IListAdapter Adapter
        {
            get => this.RawAdapter as IListAdapter;
            set => this.RawAdapter = value;
        }

        public int ListPaddingTop => 0;

        /// <summary>
        /// This only records the position as the selection. Nothing scrolls, and the offset is
        /// ignored.
        /// </summary>
        public void SmoothScrollToPositionFromTop(int position, int offset) => this.SetSelection(position);

        public class ScrollStateChangedEventArgs : EventArgs
        {
            public ScrollStateChangedEventArgs(AbsListView view, ScrollState scrollState)
            {
                this.View = view;
                this.ScrollState = scrollState;
            }

            public ScrollState ScrollState { get; }

            public AbsListView View { get; }
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }

        public void SetSelectionAfterHeaderView() => this.SetSelection(0);

        /// <summary>
        /// The y offset is ignored, as nothing scrolls.
        /// </summary>
        public void SetSelectionFromTop(int position, int y) => this.SetSelection(position);
    }

    public class GridView : AbsListView
    {
        public GridView(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }
    }

    public class Spinner : AdapterView
    {
        public Spinner(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }

        public ISpinnerAdapter Adapter
        {
            get => this.RawAdapter as ISpinnerAdapter;
            set => this.RawAdapter = value;
        }
    }

    /// <summary>Its children are the group views, each followed by its child views when expanded.</summary>
    public class ExpandableListView : ListView
    {
        private readonly HashSet<int> expanded = new HashSet<int>();
        private readonly List<(int Group, int Child)> positions = new List<(int, int)>();

        public ExpandableListView(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }

        public event EventHandler<ChildClickEventArgs> ChildClick;

        public override int Count => this.positions.Count;

        public bool CollapseGroup(int groupPos)
        {
            var changed = this.expanded.Remove(groupPos);
            this.Rebuild();
            return changed;
        }

        public bool ExpandGroup(int groupPos)
        {
            var changed = this.expanded.Add(groupPos);
            this.Rebuild();
            return changed;
        }

        public bool IsGroupExpanded(int groupPosition) => this.expanded.Contains(groupPosition);

        /// <summary>A tap on a flat position: a group row toggles, a child row raises ChildClick.</summary>
        public override bool PerformItemClick(View v, int position, long id)
        {
            if (position < 0 || position >= this.positions.Count)
            {
                return false;
            }

            var (group, child) = this.positions[position];
            if (child < 0)
            {
                return this.IsGroupExpanded(group) ? this.CollapseGroup(group) : this.ExpandGroup(group);
            }

            var args = new ChildClickEventArgs(this, v, group, child, id);
            this.ChildClick?.Invoke(this, args);
            // With no ChildClick handler, Handled keeps its default of true, so this returns true.
            // Android returns false when no child click listener is set.
            return args.Handled;
        }

        public void SetAdapter(IExpandableListAdapter adapter)
        {
            this.expanded.Clear();
            this.RawAdapter = adapter;
        }

        internal override void Fill()
        {
            this.positions.Clear();
            var adapter = this.RawAdapter as IExpandableListAdapter;
            for (var g = 0; g < (adapter?.GroupCount ?? 0); g++)
            {
                this.positions.Add((g, -1));
                this.AddItem(adapter.GetGroupView(g, this.expanded.Contains(g), null, this));
                var count = this.expanded.Contains(g) ? adapter.GetChildrenCount(g) : 0;
                for (var c = 0; c < count; c++)
                {
                    this.positions.Add((g, c));
                    this.AddItem(adapter.GetChildView(g, c, c == count - 1, null, this));
                }
            }
        }

        public class ChildClickEventArgs : EventArgs
        {
            public ChildClickEventArgs(ExpandableListView parent, View clickedView, int groupPosition, int childPosition, long id)
            {
                this.Parent = parent;
                this.ClickedView = clickedView;
                this.GroupPosition = groupPosition;
                this.ChildPosition = childPosition;
                this.Id = id;
            }

            public int ChildPosition { get; }

            public View ClickedView { get; }

            public int GroupPosition { get; }

            public bool Handled { get; set; } = true;

            public long Id { get; }

            public ExpandableListView Parent { get; }
        }
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter, IObservableAdapter
    {
        private event Action Changed;

        event Action IObservableAdapter.Changed
        {
            add => this.Changed += value;
            remove => this.Changed -= value;
        }

        public abstract int Count { get; }

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void NotifyDataSetChanged() => this.Changed?.Invoke();
    }

    public abstract class ArrayAdapter : BaseAdapter
    {
        private readonly Context context;
        private readonly int resource;

        internal ArrayAdapter(Context context, int resource)
        {
            this.context = context;
            this.resource = resource;
        }

        internal int DropDownResource { get; private set; }

        /// <summary>Inflates the item layout and puts the item's text into its (first) TextView.</summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A resource that is not a known layout gives a bare TextView. Android throws
            // Resources.NotFoundException.
            var view = convertView ?? (ResourceFiles.Name("layout", this.resource) != null ? LayoutInflater.From(this.context).Inflate(this.resource, parent, false) : new TextView(this.context));
            // The first TextView found anywhere in the item's view tree takes the text. Android's
            // ArrayAdapter, given only a layout resource, needs that layout's root to be a
            // TextView and otherwise throws IllegalStateException.
            var text = FirstText(view);
            if (text != null)
            {
                text.Text = this.ItemAt(position)?.ToString();
            }

            return view;
        }

        public void SetDropDownViewResource(int resource) => this.DropDownResource = resource;

        internal abstract object ItemAt(int position);

        private static TextView FirstText(View view)
            => view as TextView ?? (view is ViewGroup group ? Enumerable.Range(0, group.ChildCount).Select(i => FirstText(group.GetChildAt(i))).FirstOrDefault(t => t != null) : null);
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        private readonly IList<T> objects;

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
            : base(context, textViewResourceId)
        {
            this.objects = objects;
        }

        public override int Count => this.objects.Count;

        public T GetItem(int position) => this.objects[position];

        internal override object ItemAt(int position) => this.objects[position];
    }

    public abstract class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter, IObservableAdapter
    {
        private event Action Changed;

        event Action IObservableAdapter.Changed
        {
            add => this.Changed += value;
            remove => this.Changed -= value;
        }

        public abstract int GroupCount { get; }

        public abstract bool HasStableIds { get; }

        public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);

        public abstract long GetChildId(int groupPosition, int childPosition);

        public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);

        public abstract int GetChildrenCount(int groupPosition);

        public abstract Java.Lang.Object GetGroup(int groupPosition);

        public abstract long GetGroupId(int groupPosition);

        public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);

        public abstract bool IsChildSelectable(int groupPosition, int childPosition);

        public void NotifyDataSetChanged() => this.Changed?.Invoke();
    }

    public class PopupMenu : Java.Lang.Object
    {
        private readonly Context context;

        public PopupMenu(Context context, View anchor)
        {
            this.context = context;
            this.Menu = new Android.Views.Menu(item =>
            {
                this.MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(item));
                this.Dismiss();
                return true;
            });
        }

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        public IMenu Menu { get; }

        public void Dismiss()
        {
            if (Device.CurrentPopupMenu == this)
            {
                Device.CurrentPopupMenu = null;
            }
        }

        public void Inflate(int menuRes) => new MenuInflater(this.context).Inflate(menuRes, this.Menu);

        public void Show() => Device.CurrentPopupMenu = this;

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(IMenuItem item)
            {
                this.Item = item;
            }

            public IMenuItem Item { get; }
        }
    }

    public class Toast : Java.Lang.Object
    {
        private readonly string text;

        private Toast(string text)
        {
            this.text = text;
        }

        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.GetString(resId));

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show()
        {
            // Nothing is shown on screen. The text is only recorded on Device and written to the
            // log.
            Device.LastToast = this.text;
            Log.Info("Toast", this.text);
        }
    }
}

namespace Android.Webkit
{
    public interface IValueCallback
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    public class WebResourceResponse : Java.Lang.Object
    {
        public WebResourceResponse(string mimeType, string encoding, Stream data)
        {
            this.MimeType = mimeType;
            this.Encoding = encoding;
            this.Data = data;
        }

        public Stream Data { get; }

        public string Encoding { get; }

        public string MimeType { get; }
    }

    public class WebSettings : Java.Lang.Object
    {
        internal WebSettings()
        {
        }

        public bool JavaScriptEnabled { get; set; }
    }

    /// <summary>Remembers the page (Url, Data) and the scripts it was given and reports the page finished; it runs no JavaScript.</summary>
    public class WebView : ViewGroup
    {
        private readonly Dictionary<string, Java.Lang.Object> interfaces = new Dictionary<string, Java.Lang.Object>();
        private WebViewClient client = new WebViewClient();

        public WebView(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }

        public string Data { get; private set; }

        /// <summary>The scripts given to <see cref="EvaluateJavascript"/>, in order.</summary>
        public IList<string> Scripts { get; } = new List<string>();

        public WebSettings Settings { get; } = new WebSettings();

        public string Url { get; private set; }

        public void AddJavascriptInterface(Java.Lang.Object @object, string name) => this.interfaces[name] = @object;

        /// <summary>No script engine: the result is JavaScript's "no value", the string "null".</summary>
        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            this.Scripts.Add(script);
            Device.Post(() => resultCallback?.OnReceiveValue(new Java.Lang.String("null")));
        }

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            this.Data = data;
            this.Loaded(baseUrl ?? "about:blank");
        }

        public void LoadUrl(string url)
        {
            this.Data = null;
            this.Loaded(url);
        }

        public WebViewClient WebViewClient => this.client;

        public void SetWebViewClient(WebViewClient client) => this.client = client ?? new WebViewClient();

        private void Loaded(string url)
        {
            this.Url = url;
            Device.Post(() => this.client.OnPageFinished(this, url));
        }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageFinished(WebView view, string url)
        {
        }

        public virtual WebResourceResponse ShouldInterceptRequest(WebView view, string url) => null;

        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
    }
}
