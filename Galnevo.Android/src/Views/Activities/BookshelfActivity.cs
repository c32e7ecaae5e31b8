/*
 * Shows the signed-in user's bookshelf as a grid or a list, one category at a time, and turns view
 * model requests into Android dialogs, toasts and file imports. The activity subscribes to view
 * model events in OnCreate and removes them in OnDestroy. When the view model reports that
 * bookshelf data is available or reordered, it rebuilds the action bar category list and two
 * BookstemsAdapter instances, one for each layout. A repeating timer asks the view model to reload
 * the shelf while the activity is in the foreground. Cover images load only for the rows that are
 * visible after a layout pass or when scrolling stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;


using Zenrizo.BRAVITOR.Clients.Core.Models;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Galnevo.PCL.BaseMvvm;
using Galnevo.PCL.Interfaces;
using Galnevo.PCL.Parameters;
using Galnevo.PCL.ViewModels;
using Galnevo.Android.BaseMvvm;
using Galnevo.Android.Views.Components;
using Galnevo.Android.Views.Fragments;
using Galnevo.Android.Infrastructure;
using Galnevo.PCL.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using System.IO;
using Zenrizo.BRAVITOR.Common.Core.Bdb2FileHandling;
using System.Timers;

namespace Galnevo.Android.Views.Activities
{
    /// <summary>
    /// Bookshelf screen that is also the action bar's list navigation listener, so choosing a
    /// category in the action bar spinner calls OnNavigationItemSelected.
    /// </summary>
    [Activity(Label = "Galnevo")]
    public class BookshelfActivity : BaseActivity<BookshelfViewModel, BaseArguments>, ActionBar.IOnNavigationListener
    {
        /// <summary>
        /// Lets OnResume skip re-sorting the first time, because OnCreate has already built the
        /// views.
        /// </summary>
        private bool isFirstResume = true;
        /// <summary>
        /// Static, so the chosen layout outlives this activity instance and later instances start
        /// in the same mode; SetBooksLayout writes it and OnCreateOptionsMenu reads it.
        /// </summary>
        private static bool isGridLayout = true;

        /// <summary>
        /// Adapter for the grid view. It is rebuilt by InitializeBooksAdapter whenever the category
        /// or the data changes.
        /// </summary>
        private BookstemsAdapter booksGridAdapter;

        [FindView(Resource.Id.gridViewBooks)]
        private GridView booksGridView;

        /// <summary>
        /// Adapter for the list view, built from the same category as the grid adapter but with a
        /// list item layout.
        /// </summary>
        private BookstemsAdapter booksListAdapter;

        [FindView(Resource.Id.listViewBooks)]
        private ListView booksListView;

        /// <summary>
        /// Repeating 15 second reload timer. It is enabled in OnResume, disabled in OnPause and
        /// disposed in OnDestroy.
        /// </summary>
        private Timer refreshBookshelfTimer;

        [FindView(Resource.Id.emptyBookshelfHintTextView)]
        private TextView emptyBookshelfHintTextView;

        [FindView(Resource.Id.emptyBookshelfWelcomeHeaderTextView)]
        private TextView emptyBookshelfWelcomeHeaderTextView;

        /// <summary>
        /// Set by the first accepted item tap and cleared by itemDoubleTapBlockerReleaseTimer, so
        /// taps in between are ignored.
        /// </summary>
        private bool itemDoubleTapBlocker;
        private Timer itemDoubleTapBlockerReleaseTimer;

        /// <summary>
        /// Created in OnCreate before PrepareBookshelfAvailableHandling, which may show it straight
        /// away; it is set to null in OnDestroy.
        /// </summary>
        private IInformationDialog waitDialog;

        public override void OnBackPressed()
        {
            // only warn about abortion of downloads if there are any running downloads
            if (ViewModel.DownloadManager.AvailableDownloads.Count > 0)
            {
                // Running downloads would stop when the user leaves, so ask for confirmation
                // first. Cancel closes the dialog and keeps the activity open.
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(GetString(Resource.String.AbortDownloadsTitle));
                builder.SetMessage(GetString(Resource.String.AbortDownloadsBody));
                builder
                    .SetNegativeButton(
                        Resource.String.CancelText,
                        (EventHandler<DialogClickEventArgs>)((sender, args) => { }))
                    .SetPositiveButton(
                        GetString(Resource.String.AbortDownloadsTitle),
                        (EventHandler<DialogClickEventArgs>)((sender, args) =>
                            {
                                // Confirming both finishes the activity and stops the download
                                // service; base.OnBackPressed is not called on this path.
                                Finish();
                                ViewModel.BookProvider.StopDownloadService();
                            }));
                builder.Show();
            }
            else
            {
                // With no downloads in the list, back behaves as usual.
                base.OnBackPressed();
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.book_shelf_action_menu, menu);

            IMenuItem itemLayouting = menu.FindItem(Resource.Id.book_shelf_action_layout);

            // The layout item's icon shows the current layout, and OnOptionsItemSelected switches
            // it on each toggle, so the icon and isGridLayout stay in step.
            if (isGridLayout)
            {
                itemLayouting.SetIcon(Resource.Drawable.IconActionBarBookshelfLayoutGard);
            }
            else
            {
                itemLayouting.SetIcon(Resource.Drawable.IconActionBarBookshelfLayout);
            }

            return true;
        }

        public bool OnNavigationItemSelected(int itemPosition, long itemId)
        {
            // Returns early when the view model is missing or the spinner reports the category
            // that is already selected, so re-selecting the same position does not rebuild both
            // adapters.
            if (ViewModel == null || ViewModel.SelectedCategoryPosition == itemPosition)
            {
                return true;
            }

            // The adapters read SelectedCategoryPosition when they are built, so the position must
            // be stored before InitializeBooksAdapter runs.
            ViewModel.SelectedCategoryPosition = itemPosition;
            InitializeBooksAdapter();
            SetBookAdapterToViews();

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.book_shelf_action_layout: // toggle layout (list or grid)
                {
                    // The icon is switched to the new state before SetBooksLayout flips
                    // isGridLayout; for example, leaving grid mode sets the list icon and then
                    // shows the list view.
                    if (isGridLayout)
                    {
                        item.SetIcon(Resource.Drawable.IconActionBarBookshelfLayout);
                    }
                    else
                    {
                        item.SetIcon(Resource.Drawable.IconActionBarBookshelfLayoutGard);
                    }

                    SetBooksLayout(!isGridLayout);
                }
                break;

                case Resource.Id.book_shelf_action_sort: // sorting
                {
                    ViewModel.HandleBookSortClick();
                }
                break;

                case Resource.Id.book_shelf_action_logout: // logout
                {
                    ViewModel.Logout();
                }
                break;

                case Resource.Id.book_shelf_action_settings: // settings
                {
                    ViewModel.NavigateToView(GalnevoViews.Settings, new SettingsViewArguments
                    {
                        OpenedFromReaderView = false
                    }, false, false);
                }
                break;

                case Resource.Id.book_shelf_action_help: // FAQ
                {
                    // Puts the current culture name into the configured FAQ URL pattern. For
                    // example, culture "de-DE" replaces a {0} placeholder in the pattern.
                    Uri faqUri = new Uri(string.Format(ViewModel.OnlineReaderUrlConfiguration.FaqUrlPattern, ViewModel.CultureInfoResolver.CurrentCultureInfo.Name));
                    ViewModel.NavigateToView(GalnevoViews.WebView, new WebViewArguments(GetString(Resource.String.Help), faqUri), false, false);
                }
                break;

                case Resource.Id.book_shelf_action_news: // news
                {
                // Fetching news is asynchronous, so it runs on a worker task and the menu handler
                // returns at once.
                Task.Run(async () =>
                {
                    try
                    {
                        var newsProvider = ServiceLocator.Container.GetInstance<INewsProvider>();
                        var newsOut = await newsProvider.GetNewsAsync();
                        // Only the first news entry is used. An empty result makes First throw,
                        // and the catch below logs the error without navigating.
                        var newsUri = new Uri(newsOut.First().Url);

                        ViewModel.NavigateToView(GalnevoViews.WebView, new WebViewArguments(GetString(Resource.String.NewsTitle), newsUri), false, false);
                    }
                    catch (Exception e)
                    {
                        ServiceLocator.GetLogger().Error("Getting news url went wrong", e);
                    }
                });
                }
                break;

                case Resource.Id.book_shelf_action_about: // about
                {
                    AboutDialog();
                }
                break;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The layout is set before RegisterEvents and PrepareBookshelfAvailableHandling,
            // because both use the grid, list and text views from this layout.
            SetContentView(Resource.Layout.bookshelf);

            Title = Resources.GetString(Resource.String.Bookshelf);

            // List navigation mode puts a category spinner in the action bar.
            // HandleOnUserBookshelfInformationAvailable fills it once data exists.
            ActionBar.NavigationMode = ActionBarNavigationMode.List;
            waitDialog = new AndroidInformationDialog();

            // Events are subscribed before PrepareBookshelfAvailableHandling so that a
            // bookshelf-available event raised after the wait dialog appears is not missed.
            RegisterEvents();

            PrepareBookshelfAvailableHandling();

            InitializeRefreshBookshelfTimer();
        }

        private void InitializeRefreshBookshelfTimer()
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so LoadBookShelf is
            // called off the UI thread every 15 seconds, again and again because AutoReset is
            // true.
            refreshBookshelfTimer = new Timer(15000);
            refreshBookshelfTimer.AutoReset = true;
            refreshBookshelfTimer.Elapsed += (sender, e) => ViewModel.LoadBookShelf();
            refreshBookshelfTimer.Enabled = true;
        }

        protected override void OnDestroy()
        {
            // Removing the view model subscriptions stops the view model from calling handlers on
            // a destroyed activity and from holding a reference to it.
            DeregisterEvents();

            if (booksGridAdapter != null)
            {
                booksGridAdapter.Dispose();
                booksGridAdapter.OnItemClicked -= HandleBookstemItemClick;
                booksGridAdapter = null;
            }
            if (booksListAdapter != null)
            {
                booksListAdapter.OnItemClicked -= HandleBookstemItemClick;
                booksListAdapter.Dispose();
                booksListAdapter = null;
            }
            waitDialog = null;

            // Disabled and disposed here so no more reloads fire after the activity is gone.
            refreshBookshelfTimer.Enabled = false;
            refreshBookshelfTimer.Dispose();
            refreshBookshelfTimer = null;
            

            base.OnDestroy();
        }

        protected override void OnPause()
        {
            base.OnPause();

            // Hides the loading dialog while paused; HandleOnUserBookshelfInformationAvailable
            // hides it again when data arrives.
            if (waitDialog != null && waitDialog.IsShowing)
            {
                waitDialog.HideWait();
            }

            // Stops background reloads while the activity is not in the foreground; OnResume
            // starts them again.
            refreshBookshelfTimer.Enabled = false;
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            if (ViewModel != null)
            {
                // Reads the category position that OnSaveInstanceState stored as a string. For
                // example, position 2 is saved as "2" and parsed back to 2.
                ViewModel.SelectedCategoryPosition = int.Parse(savedInstanceState.GetString("category_position"));
            }

            base.OnRestoreInstanceState(savedInstanceState);
        }

        protected override void OnResume()
        {
            base.OnResume();
            // On the first resume the views are already built, so only later resumes re-sort with
            // the current order type.
            if (!isFirstResume)
            {
                ViewModel.ResortOrderedBookselfInformation(ViewModel.CurrentBookstemOrderType, true);
            }
            else
            {
                isFirstResume = false;
            }

            // Re-enables the reload timer that OnPause turned off. On the first resume it is
            // already enabled from OnCreate.
            refreshBookshelfTimer.Enabled = true;
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            if (ViewModel != null)
            {
                // Stores the position as a string under "category_position", the format and key
                // that OnRestoreInstanceState reads.
                outState.PutString("category_position", ViewModel.SelectedCategoryPosition.ToString());
            }
            base.OnSaveInstanceState(outState);
        }

        private void AboutDialog()
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);

            // dialog title
            builder.SetTitle(Resources.GetString(Resource.String.AboutGalnevoTitle));

            // Add layout
            builder.SetView(LayoutInflater.Inflate(Resource.Layout.aboutGalnevo, null));

            builder.SetNegativeButton(Resources.GetString(Resource.String.OkText), (EventHandler<DialogClickEventArgs>)((sender, args) => { }));
            // Not cancelable, so the dialog closes only through its OK button.
            builder.SetCancelable(false);
                
            AlertDialog alertDialog = builder.Create();
            alertDialog.Show();
        }

        private void DeregisterEvents()
        {
            // Mirrors RegisterEvents handler for handler; any subscription added there needs a
            // matching removal here.
            ViewModel.OnUserBookshelfInformationAvailable -= HandleOnUserBookshelfInformationAvailable;
            ViewModel.OnUserBookshelfInformationOrderChange -= HandleOnUserBookshelfInformationOrderChange;
            ViewModel.OnBookImportClick -= HandleOnBookImportContextClick;
            ViewModel.OnRemoveBookshelfBookRequest -= HandleOnRemoveBookshelfBookRequest;
            ViewModel.OnBookstemOrderTypeChangeRequest -= HandleOnBookstemOrderTypeChangeRequest;
            ViewModel.OnStopDownloadBookshelfBookRequest -= HandleOnStopDownloadBookshelfBookRequest;
            ViewModel.OnAbortDownloadBecauseNoInternet -= HandleOnAbortDownloadBecauseNoInternet;
            ViewModel.OnBookshelfIsEmpty -= HandleOnBookshelfIsEmpty;
            ViewModel.OnBookshelfBookDownloadRequest -= HandleOnDownloadBookshelfBookRequest;

            booksListView.ItemClick -= HandleBookstemItemClick;
            booksGridView.ItemClick -= HandleBookstemItemClick;

            booksGridView.ScrollStateChanged -= HandleScrollStateChanged;
            booksListView.ScrollStateChanged -= HandleScrollStateChanged;
        }

        /// <summary>
        /// Prevent the double-tap causes double-books issue.
        /// Bug 7314 - The reason is that the OnItemClick can be triggered more than ones. (Since the setVisible cannot control the button immediately)
        /// Add a timer (800ms) to release the blocker.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleBookstemItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // A tap that arrives while the blocker is set is dropped. For example, taps at 0 ms
            // and 300 ms open one book, and a tap after 800 ms is accepted again.
            if (itemDoubleTapBlocker)
            {
                return;
            }

            itemDoubleTapBlocker = true;
            // A new one-shot timer for each accepted tap. Its Elapsed handler runs on a
            // thread-pool thread, clears the blocker and disposes the timer.
            itemDoubleTapBlockerReleaseTimer = new Timer()
            {
                AutoReset = false,
                Interval = 800
            };
            itemDoubleTapBlockerReleaseTimer.Elapsed +=
                (sender1, args) =>
                {
                    itemDoubleTapBlocker = false;
                    itemDoubleTapBlockerReleaseTimer.Dispose();
                    itemDoubleTapBlockerReleaseTimer = null;
                };
            itemDoubleTapBlockerReleaseTimer.Enabled = true;

            // The tapped row index e.Position indexes Bookstems within the selected category, the
            // same source the adapters were built from.
            Bookstem bookstem = ViewModel.OrderedUserBookshelfInformation.Categories[ViewModel.SelectedCategoryPosition].Bookstems[e.Position];

            // A bookstem that holds a single book opens that book directly. Otherwise a
            // BookstemDialog lists its books.
            if (bookstem.Books.Count == 1)
            {
                ViewModel.HandleBookItemClick(bookstem.Books[0]);
            }
            else
            {
                int selectedCategoryPosition = e.Position;
                BookstemDialog bookstemFragment = new BookstemDialog();
                // The dialog receives the selected category and the tapped row index, which is
                // held in the local selectedCategoryPosition.
                bookstemFragment.Show(this, ViewModel.SelectedCategoryPosition, selectedCategoryPosition, ViewModel);
            }
        }

        private void HandleOnAbortDownloadBecauseNoInternet()
        {
            Toast.MakeText(this, GetString(Resource.String.NoInternetConnectionAnymore), ToastLength.Long).Show();
        }

        private void HandleOnBookImportContextClick(BookshelfBook bookshelfBook)
        {
            FileListFragment fileListFragment = new FileListFragment();
            // The import runs only after the user picks a file in the fragment. The work goes
            // through ActionTrigger.FireAndForget with a description string, so file and header
            // I/O stay off this handler.
            fileListFragment.OnSelectBdbd2File += filePath =>
                {
                    ViewModel.ActionTrigger.FireAndForget(async () =>
                    {
                        // read book file info
                        string bookshelfBookPath = ViewModel.BookProvider.GetBookFilePath(bookshelfBook);
                        // Stays true only if the header can be read and its BookId matches the
                        // target book's Id, both compared as strings.
                        bool isBdbd2FileIdEqualBookId = true;
                        // The stream is closed at the end of the using block, before the file is
                        // copied below, so the copy reads a file this code no longer holds open.
                        // Errors from File.Open are outside the try and produce no toast here.
                        using (Stream inputStream = File.Open(filePath, FileMode.Open))
                        {
                            try
                            {
                                // read header info
                                Bdb2HeaderInformation bdb2HeaderInformation = await ViewModel.Bdb2HeaderHandler.ReadHeaderInformationAsync(inputStream);

                                if (bdb2HeaderInformation.BookId.ToString() != bookshelfBook.Id.ToString())
                                {
                                    isBdbd2FileIdEqualBookId = false;
                                    // A mismatching file is reported with a toast on the UI thread
                                    // and is not copied.
                                    RunOnUiThread(() => Toast.MakeText(this, Resources.GetString(Resource.String.InvalidBdb2FileId), ToastLength.Long).Show());
                                }
                            }
                            catch (Exception e)
                            {
                                // Any failure while reading the header is treated as an invalid
                                // file. The book file is left unchanged and a toast is shown.
                                isBdbd2FileIdEqualBookId = false;
                                RunOnUiThread(() => Toast.MakeText(this, Resources.GetString(Resource.String.InvalidBdb2File), ToastLength.Long).Show());
                            }
                        }

                        if (isBdbd2FileIdEqualBookId)
                        {
                            // File.Copy without an overwrite flag throws if the target exists, so
                            // an existing book file is deleted first and the chosen file takes its
                            // place.
                            if (File.Exists(bookshelfBookPath))
                            {
                                File.Delete(bookshelfBookPath);
                            }
                            File.Copy(filePath, bookshelfBookPath);
                        }

                        // Called whether or not the copy happened, so the book's state is
                        // refreshed after every import attempt.
                        ViewModel.BookProvider.TriggerBookStateChanged(bookshelfBook);
                    }, "Import a book from a file.");
                };

            fileListFragment.Show(FragmentManager, string.Empty);
        }

        private void HandleOnBookshelfIsEmpty(bool isEmpty)
        {
            // May be raised off the UI thread, so visibility changes are posted with
            // RunOnUiThread. Gone also removes the hint views from the layout.
            if (isEmpty)
            {
                RunOnUiThread(() => {
                    emptyBookshelfWelcomeHeaderTextView.Visibility = ViewStates.Visible;
                    emptyBookshelfHintTextView.Visibility = ViewStates.Visible;
                });
            }
            else
            {
                RunOnUiThread(() => {
                    emptyBookshelfWelcomeHeaderTextView.Visibility = ViewStates.Gone;
                    emptyBookshelfHintTextView.Visibility = ViewStates.Gone;
                });
            }
        }

        private void HandleOnBookstemOrderTypeChangeRequest(Action<BookshelfViewModel.BookstemOrderType> callback)
        {
            List<string> options = new List<string>();
            options.Add(Resources.GetString(Resource.String.ByAlphabet));
            options.Add(Resources.GetString(Resource.String.ByPurchaseDate));

            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle(Resources.GetString(Resource.String.ListMode));
            builder.SetCancelable(true);
            // The item index matches the order of options: 0, "ByAlphabet", gives Title and 1,
            // "ByPurchaseDate", gives ShortName. Dismissing the cancelable dialog invokes no
            // callback.
            builder.SetItems(options.ToArray(), (sender, e) =>
            {
                switch (e.Which)
                {
                    case 0:
                        callback(BookshelfViewModel.BookstemOrderType.Title);
                        break;
                    case 1:
                        callback(BookshelfViewModel.BookstemOrderType.ShortName);
                        break;
                }
            });
            builder.Show();
        }

        private void HandleOnDownloadBookshelfBookRequest(BookshelfBook bookshelfBook, Action<bool> callback)
        {
            RunOnUiThread(() =>
                {
                    // All of this runs on the UI thread because it may show a toast or a dialog.
                    global::Android.Net.ConnectivityManager connectionManager = (global::Android.Net.ConnectivityManager)GetSystemService(ConnectivityService);
                    // With no active network the download is refused at once with callback(false)
                    // and a toast.
                    if (connectionManager.ActiveNetworkInfo == null)
                    {
                        Toast.MakeText(this, Resources.GetString(Resource.String.NoInternetConnection), ToastLength.Long).Show();
                        callback(false);
                    }
                    else
                    {
                        // A mobile connection needs the user's consent. Confirm calls
                        // callback(true) and Cancel calls callback(false); closing the dialog
                        // another way calls neither.
                        if (connectionManager.ActiveNetworkInfo.Type == global::Android.Net.ConnectivityType.Mobile)
                        {
                            // warn about mobile connection
                            AlertDialog.Builder builder = new AlertDialog.Builder(this);
                            builder.SetTitle(Resource.String.UseMobileData);
                            builder.SetMessage(string.Format(GetText(Resource.String.UseMobileDataHint), bookshelfBook.Title));
                            builder
                                .SetPositiveButton(Resource.String.UseMobileDataConfirm, (EventHandler<DialogClickEventArgs>)((sender, args) => callback(true)))
                                .SetNegativeButton(Resource.String.CancelText, (EventHandler<DialogClickEventArgs>)((sender, args) => callback(false)));
                            builder.Create().Show();
                        }
                        else
                        {
                            // Any other connection type, such as Wi-Fi, allows the download
                            // without asking.
                            callback(true);
                        }
                    }
                });
        }

        private void HandleOnRemoveBookshelfBookRequest(BookshelfBook bookshelfBook, Action<BookshelfBook, bool> callback)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle(Resources.GetString(Resource.String.DeleteBookFromBookShelfTitle));
            builder.SetCancelable(true);
            builder.SetMessage(Resources.GetString(Resource.String.DeleteBookFromBookShelfBody));
            // Only Yes invokes the callback, always with true. No and dismissing the dialog leave
            // the book on the shelf without calling back.
            builder.SetPositiveButton(Resources.GetString(Resource.String.Yes), (EventHandler<DialogClickEventArgs>)((sender, e) => callback(bookshelfBook, true)));
            builder.SetNegativeButton(Resources.GetString(Resource.String.No), (EventHandler<DialogClickEventArgs>)((sender, e) => { }));
            builder.Show();
        }

        private void HandleOnStopDownloadBookshelfBookRequest(BookshelfBook bookshelfBook, Action<BookshelfBook, bool> callback)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle(Resources.GetString(Resource.String.RequestAbortDownloadTitle));
            builder.SetCancelable(true);
            builder.SetMessage(Resources.GetString(Resource.String.RequestAbortDownloadBody));
            // As with removal, only Yes calls back, with true. No and dismissing the dialog keep
            // the download running.
            builder.SetPositiveButton(Resources.GetString(Resource.String.Yes), (EventHandler<DialogClickEventArgs>)((sender, e) => callback(bookshelfBook, true)));
            builder.SetNegativeButton(Resource.String.No, (EventHandler<DialogClickEventArgs>)((sender, e) => { }));
            builder.Show();
        }

        private void HandleOnUserBookshelfInformationAvailable()
        {
            // Builds views, so the work is posted to the UI thread; the event can also be raised
            // from background reloads.
            RunOnUiThread(() =>
                {
                    // No bookshelf data means loading failed. The wait dialog is hidden, a toast
                    // is shown and the user is logged out.
                    if (ViewModel.OrderedUserBookshelfInformation == null)
                    {
                        if (waitDialog != null)
                        {
                            waitDialog.HideWait();
                        }

                        Toast.MakeText(this, GetString(Resource.String.BookshelfCouldNotBeLoaded), ToastLength.Long).Show();
                        ViewModel.Logout();
                    }
                    else
                    {
                        // fill the category navigation of the action bar
                        List<string> categoryNames = new List<string>();
                        // Category names are added in Categories order, so a spinner position is
                        // also an index into Categories, which SelectedCategoryPosition relies on.
                        foreach (Category category in ViewModel.OrderedUserBookshelfInformation.Categories)
                        {
                            categoryNames.Add(category.CategoryName);
                        }

                        ArrayAdapter categoryAdapter = new ArrayAdapter<string>(this, Resource.Layout.book_category_item, categoryNames);
                        categoryAdapter.SetDropDownViewResource(Resource.Layout.book_category_dropdown_item);
                        // Passes this activity as listener, so spinner selections arrive at
                        // OnNavigationItemSelected.
                        ActionBar.SetListNavigationCallbacks(categoryAdapter, this);
                        // Restores the stored category in the spinner; OnNavigationItemSelected
                        // returns early when the position is already selected.
                        ActionBar.SetSelectedNavigationItem(ViewModel.SelectedCategoryPosition);

                        // Adapters are rebuilt, attached and then the saved layout is applied, so
                        // the visible view shows the new data.
                        InitializeBooksAdapter();
                        SetBookAdapterToViews();
                        SetBooksLayout(isGridLayout);

                        if (waitDialog != null)
                        {
                            waitDialog.HideWait();
                        }

                        ViewModel.ShowNotificationIfNecessary();
                    }
                });
        }

        private void HandleOnUserBookshelfInformationOrderChange()
        {
            // A change in order needs the same full rebuild as new data.
            HandleOnUserBookshelfInformationAvailable();
        }

        private void HandleScrollStateChanged(object sender, AbsListView.ScrollStateChangedEventArgs e)
        {
            AbsListView listView = sender as AbsListView;
            // Covers load only once scrolling stops, for the scrolled view's visible range, and no
            // loading happens during a fling.
            if (e.ScrollState == ScrollState.Idle && listView != null)
            {
                booksGridAdapter.LoadCovers(listView.FirstVisiblePosition, listView.LastVisiblePosition);
                booksListAdapter.LoadCovers(listView.FirstVisiblePosition, listView.LastVisiblePosition);
            }
        }

        private void InitializeBooksAdapter()
        {
            // The old adapter is unsubscribed and disposed before being replaced, so it raises no
            // more clicks.
            if (booksGridAdapter != null)
            {
                booksGridAdapter.OnItemClicked -= HandleBookstemItemClick;
                booksGridAdapter.Dispose();
            }
            // The grid adapter uses the book_cell item layout; the list adapter below uses
            // bookstem_list_item. Both read the current SelectedCategoryPosition.
            booksGridAdapter = new BookstemsAdapter(this, ViewModel.SelectedCategoryPosition, ViewModel, Resource.Layout.book_cell);
            booksGridAdapter.OnItemClicked += HandleBookstemItemClick;

            if (booksListAdapter != null)
            {
                booksListAdapter.OnItemClicked -= HandleBookstemItemClick;
                booksListAdapter.Dispose();
            }
            booksListAdapter = new BookstemsAdapter(this, ViewModel.SelectedCategoryPosition, ViewModel, Resource.Layout.bookstem_list_item);
            booksListAdapter.OnItemClicked += HandleBookstemItemClick;

            // Removing before adding keeps one GlobalLayout handler per view, even though this
            // method runs on each data or category change.
            booksGridView.ViewTreeObserver.GlobalLayout -= HandleGridGlobalLayout;
            booksGridView.ViewTreeObserver.GlobalLayout += HandleGridGlobalLayout;
            booksListView.ViewTreeObserver.GlobalLayout -= HandleListGlobalLayout;
            booksListView.ViewTreeObserver.GlobalLayout += HandleListGlobalLayout;
        }

        private void HandleGridGlobalLayout(object sender, EventArgs args)
        {
            // Runs after each layout pass, so the first visible cells get covers without the user
            // scrolling.
            booksGridAdapter.LoadCovers(booksGridView.FirstVisiblePosition, booksGridView.LastVisiblePosition);
        }

        private void HandleListGlobalLayout(object sender, EventArgs args)
        {
            booksListAdapter.LoadCovers(booksListView.FirstVisiblePosition, booksListView.LastVisiblePosition);
        }

        private void PrepareBookshelfAvailableHandling()
        {
            // With no data yet, a wait dialog is shown until
            // HandleOnUserBookshelfInformationAvailable hides it. Data that is already loaded is
            // displayed at once.
            if (ViewModel.OrderedUserBookshelfInformation == null)
            {
                waitDialog.ShowWait(Resources.GetString(Resource.String.LoadingBookshelf));
            }
            else
            {
                HandleOnUserBookshelfInformationAvailable();
            }
        }

        private void RegisterEvents()
        {
            // Each view model subscription here has a matching removal in DeregisterEvents.
            ViewModel.OnUserBookshelfInformationAvailable += HandleOnUserBookshelfInformationAvailable;
            ViewModel.OnUserBookshelfInformationOrderChange += HandleOnUserBookshelfInformationOrderChange;
            ViewModel.OnBookImportClick += HandleOnBookImportContextClick;
            ViewModel.OnRemoveBookshelfBookRequest += HandleOnRemoveBookshelfBookRequest;
            ViewModel.OnBookstemOrderTypeChangeRequest += HandleOnBookstemOrderTypeChangeRequest;
            ViewModel.OnStopDownloadBookshelfBookRequest += HandleOnStopDownloadBookshelfBookRequest;
            ViewModel.OnAbortDownloadBecauseNoInternet += HandleOnAbortDownloadBecauseNoInternet;
            ViewModel.OnBookshelfIsEmpty += HandleOnBookshelfIsEmpty;
            ViewModel.OnBookshelfBookDownloadRequest += HandleOnDownloadBookshelfBookRequest;

            // Both the views' own ItemClick and the adapters' OnItemClicked go to
            // HandleBookstemItemClick; its double-tap blocker drops a second call made within 800
            // ms.
            booksListView.ItemClick += HandleBookstemItemClick;
            booksGridView.ItemClick += HandleBookstemItemClick;

            booksGridView.ScrollStateChanged += HandleScrollStateChanged;
            booksListView.ScrollStateChanged += HandleScrollStateChanged;
        }

        private void SetBookAdapterToViews()
        {
            // Both views always get adapters, and SetBooksLayout only chooses which view is
            // visible.
            booksGridView.Adapter = booksGridAdapter;
            booksListView.Adapter = booksListAdapter;
        }

        private void SetBooksLayout(bool toGridLayout)
        {
            // Exactly one of the two views is visible at a time. The static flag records the
            // choice for the options menu and for later activity instances.
            if (toGridLayout)
            {
                booksListView.Visibility = ViewStates.Gone;
                booksGridView.Visibility = ViewStates.Visible;
                isGridLayout = true;
            }
            else
            {
                booksListView.Visibility = ViewStates.Visible;
                booksGridView.Visibility = ViewStates.Gone;
                isGridLayout = false;
            }
        }
    }
}
