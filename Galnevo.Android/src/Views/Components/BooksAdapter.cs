/*
 * Shows the books of one bookstem, chosen by category and bookstem index from the view model's
 * ordered bookshelf, as rows that are all inflated once, up front. The constructor subscribes to
 * the book provider's progress and state events. Those handlers find a row by book id and update
 * it on the UI thread, and the state handler is the only place in this adapter that lays rows out.
 * Dispose removes both subscriptions.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.ViewModels;

namespace Galnevo.Android.Views.Components
{
    public class BooksAdapter : ArrayAdapter<BookshelfBook>
    {
        private readonly int layoutResourceId;
        private BookProvider bookProvider;

        private BookshelfViewModel bookshelfViewModel;

        private Activity context;
        private IList<BookshelfBook> items;

        private PopupMenu popupMenu;
        private IThumbnailProvider thumbnailProvider;

        /// <summary>
        /// One entry per item position, filled once by InitializeAllViews. GetView and both event
        /// handlers look rows up here instead of recycling convertView, so a position beyond the
        /// list as it was at construction has no entry.
        /// </summary>
        private Dictionary<int, BookshelfItemLayoutHelper.BookshelfItemViews> views;

        public BooksAdapter(Activity context, int categoryPosition, int bookstemPosition,
            BookshelfViewModel bookshelfViewModel, int layoutResourceId)
            : base(context, layoutResourceId,
                bookshelfViewModel.OrderedUserBookshelfInformation.Categories[categoryPosition].Bookstems[bookstemPosition].Books)
        {
            this.context = context;
            this.bookshelfViewModel = bookshelfViewModel;
            this.layoutResourceId = layoutResourceId;

            this.items = this.bookshelfViewModel.OrderedUserBookshelfInformation.Categories[categoryPosition].Bookstems[bookstemPosition].Books;

            this.bookProvider = this.bookshelfViewModel.BookProvider;
            this.thumbnailProvider = this.bookshelfViewModel.ThumbnailProvider;

            // Both handlers are removed in Dispose; without that, the provider would keep this
            // adapter reachable and call it after its fields are nulled.
            this.bookProvider.BookProgressChanged += this.HandleBookProgressChanged;
            this.bookProvider.BookStateChanged += this.HandleBookStateChanged;

            InitializeAllViews();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View returnView = null;

            // A position with no prebuilt row returns null; convertView is never reused.
            if (views.ContainsKey(position))
            {
                returnView = views[position].MainView;
            }
            
            // GetView does not fill the row itself. Its contents are set by
            // HandleBookStateChanged, so this call for the shown item is what gets the row laid
            // out.
            bookProvider.TriggerBookStateChanged(items[position]);

            return returnView;
        }

        /// <summary>
        /// Bounds are inclusive, so 0 to 2 loads three covers. Every position in the range needs an
        /// entry in views, or the indexer throws KeyNotFoundException.
        /// </summary>
        public void LoadCovers(int firstPosition, int lastPosition)
        {
            for (var i = firstPosition; i <= lastPosition; i++)
            {
                BookshelfItemLayoutHelper.LoadCoverThumbnail(views[i], thumbnailProvider, items[i]);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            this.bookProvider.BookProgressChanged -= this.HandleBookProgressChanged;
            this.bookProvider.BookStateChanged -= this.HandleBookStateChanged;

            context = null;
            bookshelfViewModel = null;
            items = null;
            bookProvider = null;
            thumbnailProvider = null;
        }

        private void HandleBookProgressChanged(string bookshelfBookId, float progress)
        {
            int position = -1;
            // Linear search on the id's string form. With no match, position stays -1, which is
            // never a key in views, so the event is ignored.
            for (var i = 0; i < items.Count; i++)
            {
                if (items[i].Id.ToString() == bookshelfBookId)
                {
                    position = i;
                    break;
                }
            }

            if (views.ContainsKey(position))
            {
                // Progress is scaled by 100 and rounded: 0.456 becomes 46, and 0.125 becomes 12
                // because Math.Round rounds half to even. The update is posted because Android
                // views may only be changed on the UI thread.
                context.RunOnUiThread(() => { views[position].ProgressView.Progress = (int) Math.Round(progress*100); });
            }
        }

        private void HandleBookStateChanged(string bookshelfBookId, BookProvider.BookState bookState)
        {
            // An open book menu is dismissed on any state change, even for a book outside this
            // list, since its items were chosen for the state at the time it opened.
            if (popupMenu != null)
            {
                this.context.RunOnUiThread(() => popupMenu.Dismiss());
            }

            var position = -1;
            BookshelfBook bookshelfBook = null;
            for (var i = 0; i < items.Count; i++)
            {
                if (items[i].Id.ToString() == bookshelfBookId)
                {
                    position = i;
                    bookshelfBook = items[i];
                    break;
                }
            }

            if (views.ContainsKey(position))
            {
                context.RunOnUiThread(() => {

                    // Read inside the posted action, at layout time. The user name comes from the
                    // generic store and defaults to an empty string.
                    var currentlyReadingBookId = CurrentlyReadingHelper.GetCurrentlyReadingBookId(
                        bookshelfViewModel.SettingsStore, GenericStore.Singleton.GetValueType<string>("username", string.Empty));

                    // Only the Downloaded layout shows the currently reading label; the other
                    // states ignore this flag.
                    var currentlyReading = bookshelfBook != null && currentlyReadingBookId == bookshelfBook.Id.ToString();

                    BookshelfItemLayoutHelper.Layout(views[position], bookshelfBook, bookState, currentlyReading);

                });
            }
        }

        private void HandleContextMenuItemClick(BookshelfBook bookshelfBook,
            BookshelfItemLayoutHelper.BookContextItem bookContextItem)
        {
            switch (bookContextItem)
            {
                case BookshelfItemLayoutHelper.BookContextItem.Download:
                    this.bookshelfViewModel.HandleBookDownloadClick(bookshelfBook);
                    break;

                case BookshelfItemLayoutHelper.BookContextItem.Import:
                    this.bookshelfViewModel.HandleBookImportClick(bookshelfBook);
                    break;

                case BookshelfItemLayoutHelper.BookContextItem.Open:
                    this.bookshelfViewModel.HandleBookOpenClick(bookshelfBook);
                    break;

                case BookshelfItemLayoutHelper.BookContextItem.Remove:
                    this.bookshelfViewModel.HandleBookRemoveClick(bookshelfBook);
                    break;

                case BookshelfItemLayoutHelper.BookContextItem.StopDownload:
                    this.bookshelfViewModel.HandleBookStopDownloadClick(bookshelfBook);
                    break;
            }
        }

        private void HandleDotsViewClick(BookshelfBook bookshelfBook, View view)
        {
            // The state is read at click time so the menu fits the book's current state. The menu
            // is kept so a later state change can dismiss it.
            var currentBookState = bookProvider.GetBookState(bookshelfBook);

            this.popupMenu = BookshelfItemLayoutHelper.ShowPopoverMenu(view, context, bookshelfBook, currentBookState,
                HandleContextMenuItemClick);
        }

        private void InitializeAllViews()
        {
            this.views = new Dictionary<int, BookshelfItemLayoutHelper.BookshelfItemViews>();

            for (var i = 0; i < items.Count; i++)
            {
                // A copy per iteration is needed because a for loop shares one i across
                // iterations. Lambdas capturing i would all see items.Count.
                var copyOfIndex = i;
                var view = context.LayoutInflater.Inflate(layoutResourceId, null);

                this.views.Add(i, BookshelfItemLayoutHelper.FindChildViews(view));

                ImageButton dotsView = view.FindViewById<ImageButton>(Resource.Id.dots);
                // The book is looked up in items when the button is clicked, not captured now.
                dotsView.Click += (sender, e) => HandleDotsViewClick(items[copyOfIndex], dotsView);
            }
        }
    }
}
