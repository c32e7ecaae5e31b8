// Stand-in for AndroidHUD: the progress overlay. It draws nothing; it remembers the status it shows.
using Android.Content;

namespace AndroidHUD
{
    /// <summary>
    /// Only Black is defined here, whereas the library's MaskType also offers None and Clear.
    /// </summary>
    public enum MaskType
    {
        Black
    }

    public class AndHUD
    {
        private volatile string currentStatus;

        public static AndHUD Shared { get; } = new AndHUD();

        /// <summary>The status text shown now, null when the overlay is dismissed.</summary>
        public string CurrentStatus => this.currentStatus;

        /// <summary>
        /// The progress and maskType arguments are ignored here, while the library uses them for
        /// the progress display and the backdrop mask.
        /// </summary>
        public void Show(Context context, string status, int progress = -1, MaskType maskType = MaskType.Black)
        {
            this.currentStatus = status ?? string.Empty;
        }

        public void Dismiss(Context context = null)
        {
            this.currentStatus = null;
        }
    }

    /// <summary>The library's resource ids, assigned by the app's Resource.UpdateIdValues.</summary>
    public class Resource
    {
        public class Attribute
        {
            public static int ahBarColor, ahBarLength, ahBarWidth, ahCircleColor, ahDelayMillis, ahRadius, ahRimColor, ahRimWidth, ahSpinSpeed, ahText, ahTextColor, ahTextSize;
        }

        public class Drawable
        {
            public static int ic_errorstatus, ic_successstatus, roundedbg, roundedbgdark;
        }

        public class Id
        {
            public static int loadingImage, loadingProgressBar, loadingProgressWheel, textViewStatus;
        }

        public class Layout
        {
            public static int loading, loadingimage, loadingprogress;
        }

        public class String
        {
            public static int library_name;
        }

        public class Styleable
        {
            public static int[] ProgressWheel;

            public static int ProgressWheel_ahBarColor, ProgressWheel_ahBarLength, ProgressWheel_ahBarWidth, ProgressWheel_ahCircleColor, ProgressWheel_ahDelayMillis, ProgressWheel_ahRadius, ProgressWheel_ahRimColor, ProgressWheel_ahRimWidth, ProgressWheel_ahSpinSpeed, ProgressWheel_ahText, ProgressWheel_ahTextColor, ProgressWheel_ahTextSize;
        }
    }
}
