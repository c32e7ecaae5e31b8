/*
 * Static helpers that fill and drive a single bookshelf row for either a bookstem or one book.
 * FindChildViews runs once per inflated row and caches its child views in a BookshelfItemViews
 * holder. The two Layout overloads then set text, visibility and icons through that holder, one
 * for a bookstem and one for a book's download state. LoadCoverThumbnail fetches a cover on a
 * background task and hands the bitmap to ApplyThumbnailBitmap, which posts it to the current
 * activity's UI thread. ShowPopoverMenu builds a menu that matches the book state and reports
 * clicks as BookContextItem values.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Zenrizo.BRAVITOR.Clients.Core.Models;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Galnevo.PCL.Infrastructure;
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;

namespace Galnevo.Android.Views.Components
{

	public static class BookshelfItemLayoutHelper
	{
        /// <summary>
        /// Holds the child views of one inflated row so they are looked up only once. Every field
        /// except IsGrid is expected to be non-null, since Layout and Dispose use them without
        /// checks.
        /// </summary>
        public class BookshelfItemViews
        {
            public View MainView;
            public ImageView HiddenCoversView;
            public ImageView PreCoverView;

            public ProgressBar ProgressStateView;
            public ImageView CoverView;
            public View Fade;
            public ImageView CoverBorder;
            public TextView TitleView;
            public TextView SubTitleView;
            public TextView CurrentlyReadingView;

            public ProgressBar ProgressView;
            public ImageButton DotsView;
            public ImageView StateIndicatorView;

            /// <summary>
            /// True when the row's root view is tagged "grid". It turns on title shortening and
            /// selects the larger cover margins.
            /// </summary>
            public bool IsGrid;

            /// <summary>
            /// Disposes each view and then nulls the fields; a field that is null here makes this
            /// throw partway. Nulling CoverView is what lets a cover load that finishes later skip
            /// this row in ApplyThumbnailBitmap.
            /// </summary>
            public void Dispose()
            {
                this.MainView.Dispose();
                this.ProgressStateView.Dispose();
                this.HiddenCoversView.Dispose();
                this.PreCoverView.Dispose();
                this.CoverView.Dispose();
                this.Fade.Dispose();
                this.CoverBorder.Dispose();
                this.TitleView.Dispose();
                this.SubTitleView.Dispose();
                this.CurrentlyReadingView.Dispose();
                this.ProgressView.Dispose();
                this.DotsView.Dispose();
                this.StateIndicatorView.Dispose();

                this.MainView = null;
                this.ProgressStateView = null;
                this.HiddenCoversView = null;
                this.PreCoverView = null;
                this.CoverView = null;
                this.Fade = null;
                this.CoverBorder = null;
                this.TitleView = null;
                this.SubTitleView = null;
                this.CurrentlyReadingView = null;
                this.ProgressView = null;
                this.DotsView = null;
                this.StateIndicatorView = null;
            }
        }

        /// <summary>
        /// Numbered from 1, so the default value 0 matches no action.
        /// </summary>
        public enum BookContextItem
        {
            Download = 1,
            Import = 2,
            Open = 3,
            Remove = 4,
            StopDownload = 5
        }

        public static BookshelfItemViews FindChildViews(View view)
        {
            var bookshelfItemViews = new BookshelfItemViews();

            // A tag that is missing or is not a Java string leaves IsGrid false, so the row is
            // treated as a list row.
            var tag = view.Tag as Java.Lang.String;

            if (tag != null && tag.ToString() == "grid")
            {
                bookshelfItemViews.IsGrid = true;
            }

            bookshelfItemViews.MainView = view;

            // FindViewById returns null when the layout has no view with that id; nothing here
            // checks for that.
            bookshelfItemViews.ProgressStateView = view.FindViewById<ProgressBar>(Resource.Id.progress_state);
            bookshelfItemViews.HiddenCoversView = view.FindViewById<ImageView>(Resource.Id.imageHiddenCovers);
            bookshelfItemViews.CoverView = view.FindViewById<ImageView>(Resource.Id.cover);
            bookshelfItemViews.PreCoverView = view.FindViewById<ImageView>(Resource.Id.cover_pre);
            bookshelfItemViews.Fade = view.FindViewById<View>(Resource.Id.fade);
            bookshelfItemViews.CoverBorder = view.FindViewById<ImageView>(Resource.Id.cover_overlay);
            bookshelfItemViews.TitleView = view.FindViewById<TextView>(Resource.Id.title);
            bookshelfItemViews.SubTitleView = view.FindViewById<TextView>(Resource.Id.subtitle);
            bookshelfItemViews.CurrentlyReadingView = view.FindViewById<TextView>(Resource.Id.currently_reading);
            bookshelfItemViews.ProgressView = view.FindViewById<ProgressBar>(Resource.Id.progress);
            bookshelfItemViews.DotsView = view.FindViewById<ImageButton>(Resource.Id.dots);
            bookshelfItemViews.StateIndicatorView = view.FindViewById<ImageView>(Resource.Id.imageView_downloadState);

            return bookshelfItemViews;
        }

        /// <summary>
        /// Lays out a bookstem row, which has no download state. Progress and the state indicator
        /// are hidden, the hidden-covers image is shown, and the currently reading label follows
        /// the flag.
        /// </summary>
        public static void Layout(BookshelfItemViews bookshelfItemViews, Bookstem bookstem, bool currentlyReading)
        {
            bookshelfItemViews.TitleView.Text = bookstem.Title;
            bookshelfItemViews.SubTitleView.Text = bookstem.ShortName;

            if (bookshelfItemViews.IsGrid)
            {
                AddDotsIfNecessary(bookshelfItemViews.TitleView);
            }

            var covershelfCoverWidth = 0;
            var covershelfCoverHeight = 0;

            // Metrics come from BaseApp.CurrentActivity rather than from the row, so a current
            // activity must exist when this runs.
            var displaymetrics = new DisplayMetrics();
            BaseApp.CurrentActivity.WindowManager.DefaultDisplay.GetMetrics(displaymetrics);

            // Margins scale with screen density. At 320 dpi on both axes, a grid row gets 10 px
            // right and 12 px bottom (320/32 and 320/26 = 12.3). A list row gets 2 px and 4 px
            // (320/120 = 2.67 and 320/70 = 4.57), because the int casts truncate.
            if (bookshelfItemViews.IsGrid)
            {
                covershelfCoverWidth = (int) (displaymetrics.Xdpi/32f);
                covershelfCoverHeight = (int) (displaymetrics.Ydpi/26f);
            }
            else
            {
                covershelfCoverWidth = (int) (displaymetrics.Xdpi/120f);
                covershelfCoverHeight = (int) (displaymetrics.Ydpi/70f);
            }

            // The cast requires the cover's parent to be a RelativeLayout; any other parent throws
            // InvalidCastException.
            var layoutParams = (RelativeLayout.LayoutParams) bookshelfItemViews.CoverView.LayoutParameters;

            layoutParams.SetMargins(0, 0, covershelfCoverWidth, covershelfCoverHeight);

            // The cover's parameters also go to the pre-cover and border, so all three get the
            // same margins.
            bookshelfItemViews.CoverView.LayoutParameters = layoutParams;
            bookshelfItemViews.PreCoverView.LayoutParameters = layoutParams;
            bookshelfItemViews.CoverBorder.LayoutParameters = layoutParams;

            bookshelfItemViews.CoverView.Visibility = ViewStates.Visible;
            bookshelfItemViews.ProgressStateView.Visibility = ViewStates.Invisible;
            bookshelfItemViews.ProgressView.Visibility = ViewStates.Invisible;
            bookshelfItemViews.CurrentlyReadingView.Visibility = currentlyReading ? ViewStates.Visible : ViewStates.Invisible;
            bookshelfItemViews.DotsView.Visibility = ViewStates.Visible;
            bookshelfItemViews.StateIndicatorView.Visibility = ViewStates.Invisible;
            bookshelfItemViews.Fade.Visibility = ViewStates.Invisible;
            bookshelfItemViews.HiddenCoversView.Visibility = ViewStates.Visible;
            bookshelfItemViews.DotsView.SetImageResource(Resource.Drawable.btn_book_dots);
        }

        /// <summary>
        /// Lays out a book row for one download state. Text is reset from the book before
        /// shortening, so calling this again on the same row does not shorten the title twice.
        /// </summary>
        public static void Layout(BookshelfItemViews bookshelfItemViews, BookshelfBook bookshelfBook, BookProvider.BookState bookState, bool currentlyReading)
        {
            bookshelfItemViews.TitleView.Text = bookshelfBook.Title;
            bookshelfItemViews.SubTitleView.Text = bookshelfBook.ShortName;

            if (bookshelfItemViews.IsGrid)
            {
                AddDotsIfNecessary(bookshelfItemViews.TitleView);
            }

            // An unknown state falls into the NotDownloaded branch and the row looks downloadable.
            switch (bookState)
            {
                case BookProvider.BookState.NotDownloaded:
                default:
                    bookshelfItemViews.ProgressStateView.Visibility = ViewStates.Invisible;
                    bookshelfItemViews.CoverView.Visibility = ViewStates.Visible;
                    bookshelfItemViews.Fade.Visibility = ViewStates.Visible;
                    bookshelfItemViews.ProgressView.Progress = 0;
                    bookshelfItemViews.ProgressView.Visibility = ViewStates.Invisible;
                    bookshelfItemViews.CurrentlyReadingView.Visibility = ViewStates.Invisible;
                    bookshelfItemViews.DotsView.Visibility = ViewStates.Visible;
                    bookshelfItemViews.StateIndicatorView.Visibility = ViewStates.Visible;
                    bookshelfItemViews.StateIndicatorView.SetImageResource(Resource.Drawable.ic_download);
                    bookshelfItemViews.HiddenCoversView.Visibility = ViewStates.Invisible;
                    break;
                // The bar restarts at 0 and is shown. The adapter's progress handler fills it as
                // progress events arrive.
                case BookProvider.BookState.Downloading:
                    bookshelfItemViews.ProgressStateView.Visibility = ViewStates.Visible;
                    bookshelfItemViews.CoverView.Visibility = ViewStates.Visible;
                    bookshelfItemViews.Fade.Visibility = ViewStates.Visible;
                    bookshelfItemViews.ProgressView.Progress = 0;
                    bookshelfItemViews.ProgressView.Visibility = ViewStates.Visible;
                    bookshelfItemViews.CurrentlyReadingView.Visibility = ViewStates.Invisible;
                    bookshelfItemViews.DotsView.Visibility = ViewStates.Visible;
                    bookshelfItemViews.StateIndicatorView.Visibility = ViewStates.Visible;
                    bookshelfItemViews.StateIndicatorView.SetImageResource(Resource.Drawable.ic_downloading);
                    bookshelfItemViews.HiddenCoversView.Visibility = ViewStates.Invisible;
                    break;
                // Progress is set to 100 but hidden. This is the only branch in which
                // currentlyReading has any effect.
                case BookProvider.BookState.Downloaded:
                    bookshelfItemViews.ProgressStateView.Visibility = ViewStates.Invisible;
                    bookshelfItemViews.CoverView.Visibility = ViewStates.Visible;
                    bookshelfItemViews.Fade.Visibility = ViewStates.Invisible;
                    bookshelfItemViews.ProgressView.Progress = 100;
                    bookshelfItemViews.ProgressView.Visibility = ViewStates.Invisible;
                    bookshelfItemViews.CurrentlyReadingView.Visibility = currentlyReading ? ViewStates.Visible : ViewStates.Invisible;
                    bookshelfItemViews.DotsView.Visibility = ViewStates.Visible;
                    bookshelfItemViews.StateIndicatorView.Visibility = ViewStates.Invisible;
                    bookshelfItemViews.HiddenCoversView.Visibility = ViewStates.Invisible;
                    break;
            }
        }

        /// <summary>
        /// Starts at most one cover load per cover view, off the UI thread, and returns at once
        /// without waiting.
        /// </summary>
        public static void LoadCoverThumbnail(
			BookshelfItemViews bookshelfItemViews,
            IThumbnailProvider thumnailProvider,
			Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo.BookshelfBook bookshelfBook)
		{
			// CoverView.Tag marks a view whose load has begun. It is set before the task starts
			// and is never cleared, so a load that fails or finds no URL is not retried for that
			// view. Repeated calls, as from BooksAdapter.LoadCovers, cost nothing after the first.
			if (bookshelfItemViews.CoverView.Tag == null) 
			{
			    bookshelfItemViews.CoverView.Tag = new Java.Lang.String("imageLoaded");

                Func<Task> loadThumbnail = async () => 
                {
	                try
	                {
                        // A missing or empty URL only logs a warning; the cover keeps whatever
                        // image it already had.
                        if (string.IsNullOrEmpty(bookshelfBook.ThumbnailUrl))
                        {
                            ILogger logger = ServiceLocator.GetLogger();
                            logger.Warn(string.Format("No ThumbnailUrl - Fallback mode?"));
                            return;
                        }
						// A failure in fetching, decoding or applying is caught below, logged and
						// sent to the crash report manager, so the background task does not end
						// faulted.
						var imageBytes = await thumnailProvider.GetThumbnailAsync(bookshelfBook.Id, bookshelfBook.ThumbnailUrl, ThumbnailSize.Large);
						var bitmap = BitmapFactory.DecodeByteArray (imageBytes, 0, imageBytes.Length);
						ApplyThumbnailBitmap (bookshelfItemViews, bitmap);
	                }
	                catch (Exception ex)
	                {
	                    ILogger logger = ServiceLocator.GetLogger();
	                    logger.Error(ex.Message, ex);
                        ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(ex);
	                }
                };

                // Task.Run queues the async delegate on the thread pool, and the returned task is
                // not awaited.
                Task.Run(loadThumbnail);
			}
		}

        /// <summary>
        /// Returns the shown menu so the caller can dismiss it later, as BooksAdapter does on state
        /// changes.
        /// </summary>
        public static PopupMenu ShowPopoverMenu(View view, Context context, BookshelfBook bookshelfBook,
            BookProvider.BookState bookState, Action<BookshelfBook, BookContextItem> itemClicked)
        {
            var menu = new PopupMenu(context, view);

            // The menu resource decides which actions are offered. An unknown state gets the
            // downloadable menu.
            switch (bookState)
            {
                case BookProvider.BookState.NotDownloaded:
                default:
                    menu.Inflate(Resource.Menu.menu_bookshelf_item_downloadable);
                    break;
                case BookProvider.BookState.Downloading:
                    menu.Inflate(Resource.Menu.menu_bookshelf_item_downloading);
                    break;
                case BookProvider.BookState.Downloaded:
                    menu.Inflate(Resource.Menu.menu_bookshelf_item_ready);
                    break;
            }

            // Maps menu item ids to BookContextItem values and passes each one with the book
            // captured here to the caller's callback.
            menu.MenuItemClick += (popupMenuSender, popupMenuE) =>
            {
                switch (popupMenuE.Item.ItemId)
                {
                    case Resource.Id.action_download:
                        itemClicked(bookshelfBook, BookContextItem.Download);
                        break;

                    case Resource.Id.action_import:
                        itemClicked(bookshelfBook, BookContextItem.Import);
                        break;

                    case Resource.Id.action_open:
                        itemClicked(bookshelfBook, BookContextItem.Open);
                        break;

                    case Resource.Id.action_remove:
                        itemClicked(bookshelfBook, BookContextItem.Remove);
                        break;

                    case Resource.Id.action_stop_download:
                        itemClicked(bookshelfBook, BookContextItem.StopDownload);
                        break;

                    default:
						// An id with no mapping is only logged and reaches no callback.
						ServiceLocator.Container.GetInstance<ILogger>().Debug("Unexpected switch case in BookPopoverMenuClickHandler");
                        break;
                }
            };

            menu.Show();

            return menu;
        }

        /// <summary>
        /// Shortens long grid titles by cutting characters from the middle and inserting " ... " in
        /// their place.
        /// </summary>
        private static void AddDotsIfNecessary(TextView textView)
        {
            const int textLineMax1Length = 65;
            const int maxCharactersDifference = 5;

            // Titles under 65 characters are left alone. A title exceeding 65 by 5 or fewer
            // characters is also kept whole, because cutting that little would barely shorten it
            // once the 5-character marker is added.
            if (textView.Text.Length >= textLineMax1Length)
            {
                var charactersToRemove = textView.Text.Length - textLineMax1Length;

                if (charactersToRemove > maxCharactersDifference)
                {
                    // Example: an 80-character title has 15 characters to remove. Integer division
                    // gives 40 - 7 = 33, so characters 33 to 47 are replaced by " ... ", leaving
                    // 70. Any title that is cut ends at 65 + 5 = 70 characters.
                    var middleNumber = (int) (textView.Text.Length/2 - charactersToRemove/2);

                    textView.Text =
                        textView.Text.Remove(middleNumber, charactersToRemove)
                            .Insert(middleNumber, " ... ");
                }
            }
        }

        /// <summary>
        /// Posts the bitmap to the current activity's UI thread, since the load runs on a
        /// thread-pool thread and views may only be changed on the UI thread.
        /// </summary>
        private static void ApplyThumbnailBitmap(BookshelfItemViews bookshelfItemViews, Bitmap bitmap)
        {
            BaseApp.CurrentActivity.RunOnUiThread(() =>
            {
                // CoverView is null when the holder was disposed before the load finished, and the
                // bitmap is then dropped.
                if (bookshelfItemViews.CoverView != null)
                {
                    bookshelfItemViews.CoverView.SetImageBitmap(bitmap);

                    var fadeInAnimation = AnimationUtils.LoadAnimation(BaseApp.CurrentActivity,
                        Resource.Animation.bookshelf_cover_fadein);

                    // Alpha is reset to 1 so the cover is fully opaque when the fade-in animation
                    // plays over it.
                    bookshelfItemViews.CoverView.Alpha = 1;
                    bookshelfItemViews.CoverView.Visibility = ViewStates.Visible;
                    bookshelfItemViews.CoverView.StartAnimation(fadeInAnimation);
                }
            });
        }
    }
}
