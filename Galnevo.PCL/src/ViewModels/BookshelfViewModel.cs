/*
 * Backs a bookshelf screen. Loading and sorting of the shelf data are delegated to a
 * UserBookshelfInformationProvider, which the constructor links back to this instance and then
 * asks to load. User clicks on books either call BookProvider directly or raise an event that
 * carries a callback. The subscriber decides, for example by asking the user, and only a true
 * answer passed to that callback reaches BookProvider. The provider side reports back through the
 * Trigger methods, which raise the availability, empty-shelf and order-change events. Every event
 * uses a compare-and-swap loop for add and remove, so concurrent subscriptions are not lost.
 */
using System;
using System.Threading;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Helpers;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Messages;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Common.Core.Bdb2FileHandling;
using Galnevo.PCL.BaseMvvm;
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.Interfaces;
using Galnevo.PCL.Parameters;

namespace Galnevo.PCL.ViewModels
{
    public class BookshelfViewModel : BaseViewModel
    {
        /// <summary>
        /// Public dependencies kept for code that uses this view model. Only the other dependencies
        /// are used by the methods shown here.
        /// </summary>
        public readonly IXamarinLocalizationProvider LocalizationProvider;
        public readonly IInformationDialog InformationDialog;
        public readonly DownloadManager DownloadManager;

        private readonly ICloseService closeService;

        private readonly ICrashReportManager crashReportManager;

        private readonly ILogger logger;

        private readonly INotificationHandler notificationHandler;

        private readonly IServerConnectionStateProvider serverConnectionStateProvider;
        /// <summary>
        /// Owns the shelf data and its ordering. OrderedUserBookshelfInformation, LoadBookShelf and
        /// both resort paths pass straight through to it.
        /// </summary>
        private readonly UserBookshelfInformationProvider userBookshelfInformationProvider;

        /// <summary>
        /// Holds the selected category as its CategoryId text rather than as an index. A resort
        /// that moves categories therefore leaves the selection on the same category. An empty
        /// string means nothing is selected.
        /// </summary>
        private string selectedCategoryId;

        /// <summary>
        /// Stays null until a handler subscribes, so HandleBookItemClick checks it before invoking.
        /// </summary>
        private Action onAbortDownloadBecauseNoInternet;
        private Action<BookshelfBook> onBookImportClick;
        /// <summary>
        /// Starts as a no-op lambda that no caller can reference, so removing subscribers always
        /// leaves at least that lambda. DownloadBook can therefore invoke it without a null check.
        /// If nobody else subscribes, the callback is never called and no download starts.
        /// </summary>
        private Action<BookshelfBook, Action<bool>> onBookshelfBookDownloadRequest = (param0, param1) => { };
        /// <summary>
        /// Starts as a no-op, like the two fields below, so the matching Trigger method can invoke
        /// it even when nothing has subscribed.
        /// </summary>
        private Action<bool> onBookshelfIsEmpty = (param0) => { };
        /// <summary>
        /// Null until subscribed. HandleBookSortClick hands it a callback that performs the actual
        /// resort.
        /// </summary>
        private Action<Action<BookstemOrderType>> onBookstemOrderTypeChangeRequest;
        /// <summary>
        /// Null until subscribed. The subscriber answers through the inner callback with the book
        /// and a yes or no decision.
        /// </summary>
        private Action<BookshelfBook, Action<BookshelfBook,bool>> onRemoveBookshelfBookRequest;
        private Action<BookshelfBook, Action<BookshelfBook,bool>> onStopDownloadBookshelfBookRequest;
        private Action onUserBookshelfInformationAvailable = () => { };
        private Action onUserBookshelfInformationOrderChange = () => { };

        public BookshelfViewModel(ILogger logger,
                                  BookProvider bookProvider,
                                  ICloseService closeService,
                                  DownloadManager downloadManager,
                                  IThumbnailProvider thumbnailProvider,
                                  IActionTrigger actionTrigger,
                                  IXamarinLocalizationProvider xamarinLocalizationProvider,
                                  IServerConnectionStateProvider serverConnectionStateProvider,
                                  SettingsStore settingsStore,
                                  IConfigurationProvider configurationProvider,
                                  CultureInfoResolver cultureInfoResolver,
                                  INotificationHandler notificationHandler,
                                  ICrashReportManager crashReportManager,
                                  IBdb2HeaderHandler bdb2HeaderHandler,
                                  IInformationDialog informationDialog,
                                   UserBookshelfInformationProvider userBookshelfInformationProvider)
        {
            // Assignments run in this order so that every dependency is set before the provider
            // load at the end of the constructor.
            this.logger = logger;
            BookProvider = bookProvider;
            DownloadManager = downloadManager;
            ThumbnailProvider = thumbnailProvider;
            LocalizationProvider = xamarinLocalizationProvider;
            this.serverConnectionStateProvider = serverConnectionStateProvider;
            this.closeService = closeService;

            ActionTrigger = actionTrigger;
            // The default bookstem order is Title until something changes it.
            CurrentBookstemOrderType = BookstemOrderType.Title;
            SettingsStore = settingsStore;
            // The online reader URL configuration is read once, here. Later configuration changes
            // are not picked up by this instance.
            OnlineReaderUrlConfiguration = configurationProvider.GetOnlineReaderUrlConfiguration();
            CultureInfoResolver = cultureInfoResolver;
            this.notificationHandler = notificationHandler;
            this.crashReportManager = crashReportManager;
            Bdb2HeaderHandler = bdb2HeaderHandler;
            InformationDialog = informationDialog;
            this.userBookshelfInformationProvider = userBookshelfInformationProvider;
            // The back-reference must be set before LoadBookShelf below, so that the load already
            // sees this instance. Handlers attached after construction are not yet present when
            // the load begins.
            this.userBookshelfInformationProvider.BookshelfViewModel = this;
            this.userBookshelfInformationProvider.LoadBookShelf();
        }

        /// <summary>
        /// Raised by HandleBookItemClick when a book that is not downloaded is clicked and neither
        /// the main server nor the fallback server is reachable.
        /// </summary>
        public event Action OnAbortDownloadBecauseNoInternet
        {
            add
            {
                Action onAbortDownloadBecauseNoInternet;
                // Lock-free add: take a snapshot of the current delegate, build a new combined
                // delegate, and install it only if the field still equals the snapshot. If another
                // thread changed the field in between, CompareExchange returns that newer value
                // and the loop retries with it. Delegates are immutable, so the snapshot never
                // changes under the loop.
                var cmpEx = onAbortDownloadBecauseNoInternet = this.onAbortDownloadBecauseNoInternet;
                Action action;
                do
                {
                    action = cmpEx;
                    onAbortDownloadBecauseNoInternet = action + value;
                    cmpEx = Interlocked.CompareExchange(ref this.onAbortDownloadBecauseNoInternet, onAbortDownloadBecauseNoInternet, action);
                } while (cmpEx != action);
            }
            remove
            {
                Action onAbortDownloadBecauseNoInternet;
                // Same loop as add, but with delegate removal. Removing a handler that was never
                // added leaves the delegate unchanged, and the loop ends on its first pass.
                var cmpEx = onAbortDownloadBecauseNoInternet = this.onAbortDownloadBecauseNoInternet;
                Action action;
                do
                {
                    action = cmpEx;
                    onAbortDownloadBecauseNoInternet = action - value;
                    cmpEx = Interlocked.CompareExchange(ref this.onAbortDownloadBecauseNoInternet, onAbortDownloadBecauseNoInternet, action);
                } while (cmpEx != action);
            }
        }

        /// <summary>
        /// Raised by ImportBook with the clicked book. Importing itself is left entirely to the
        /// subscriber.
        /// </summary>
        public event Action<BookshelfBook> OnBookImportClick
        {
            add
            {
                Action<BookshelfBook> onBookImportClick;
                var cmpEx = onBookImportClick = this.onBookImportClick;
                Action<BookshelfBook> action;
                do
                {
                    action = cmpEx;
                    onBookImportClick = action + value;
                    cmpEx = Interlocked.CompareExchange(ref this.onBookImportClick, onBookImportClick, action);
                } while (cmpEx != action);
            }
            remove
            {
                Action<BookshelfBook> onBookImportClick;
                var cmpEx = onBookImportClick = this.onBookImportClick;
                Action<BookshelfBook> action;
                do
                {
                    action = cmpEx;
                    onBookImportClick = action - value;
                    cmpEx = Interlocked.CompareExchange(ref this.onBookImportClick, onBookImportClick, action);
                } while (cmpEx != action);
            }
        }

        /// <summary>
        /// Raised by DownloadBook. The subscriber calls the Action&lt;bool&gt; with true to start
        /// BookProvider.StartDownload for that book; false or no call does nothing.
        /// </summary>
        public event Action<BookshelfBook, Action<bool>> OnBookshelfBookDownloadRequest
        {
            add
            {
                Action<BookshelfBook, Action<bool>> onBookshelfBookDownloadRequest;
                // Same compare-and-swap pattern as the events above. The initial no-op delegate
                // stays in the invocation list whatever is removed.
                var cmpEx = onBookshelfBookDownloadRequest = this.onBookshelfBookDownloadRequest;
                Action<BookshelfBook, Action<bool>> action;
                do
                {
                    action = cmpEx;
                    onBookshelfBookDownloadRequest = action + value;
                    cmpEx = Interlocked.CompareExchange(ref this.onBookshelfBookDownloadRequest, onBookshelfBookDownloadRequest, action);
                } while (cmpEx != action);
            }
            remove
            {
                Action<BookshelfBook, Action<bool>> onBookshelfBookDownloadRequest;
                var cmpEx = onBookshelfBookDownloadRequest = this.onBookshelfBookDownloadRequest;
                Action<BookshelfBook, Action<bool>> action;
                do
                {
                    action = cmpEx;
                    onBookshelfBookDownloadRequest = action - value;
                    cmpEx = Interlocked.CompareExchange(ref this.onBookshelfBookDownloadRequest, onBookshelfBookDownloadRequest, action);
                } while (cmpEx != action);
            }
        }

        /// <summary>
        /// Raised through TriggerOnBookshelfIsEmpty with true or false, as decided by whoever calls
        /// the trigger.
        /// </summary>
        public event Action<bool> OnBookshelfIsEmpty
        {
            add
            {
                Action<bool> onBookshelfIsEmpty;
                var cmpEx = onBookshelfIsEmpty = this.onBookshelfIsEmpty;
                Action<bool> action;
                do
                {
                    action = cmpEx;
                    onBookshelfIsEmpty = action + value;
                    cmpEx = Interlocked.CompareExchange(ref this.onBookshelfIsEmpty, onBookshelfIsEmpty, action);
                } while (cmpEx != action);
            }
            remove
            {
                Action<bool> onBookshelfIsEmpty;
                var cmpEx = onBookshelfIsEmpty = this.onBookshelfIsEmpty;
                Action<bool> action;
                do
                {
                    action = cmpEx;
                    onBookshelfIsEmpty = action - value;
                    cmpEx = Interlocked.CompareExchange(ref this.onBookshelfIsEmpty, onBookshelfIsEmpty, action);
                } while (cmpEx != action);
            }
        }

        /// <summary>
        /// Raised by HandleBookSortClick. The subscriber picks an order and calls the supplied
        /// callback with it to resort the shelf.
        /// </summary>
        public event Action<Action<BookstemOrderType>> OnBookstemOrderTypeChangeRequest
        {
            add
            {
                Action<Action<BookstemOrderType>> onBookstemOrderTypeChangeRequest;
                var cmpEx = onBookstemOrderTypeChangeRequest = this.onBookstemOrderTypeChangeRequest;
                Action<Action<BookstemOrderType>> action;
                do
                {
                    action = cmpEx;
                    onBookstemOrderTypeChangeRequest = action + value;
                    cmpEx = Interlocked.CompareExchange(ref this.onBookstemOrderTypeChangeRequest, onBookstemOrderTypeChangeRequest, action);
                } while (cmpEx != action);
            }
            remove
            {
                Action<Action<BookstemOrderType>> onBookstemOrderTypeChangeRequest;
                var cmpEx = onBookstemOrderTypeChangeRequest = this.onBookstemOrderTypeChangeRequest;
                Action<Action<BookstemOrderType>> action;
                do
                {
                    action = cmpEx;
                    onBookstemOrderTypeChangeRequest = action - value;
                    cmpEx = Interlocked.CompareExchange(ref this.onBookstemOrderTypeChangeRequest, onBookstemOrderTypeChangeRequest, action);
                } while (cmpEx != action);
            }
        }

        /// <summary>
        /// Raised by HandleBookRemoveClick. Calling the inner callback with (book, true) removes
        /// that book through BookProvider.
        /// </summary>
        public event Action<BookshelfBook, Action<BookshelfBook,bool>> OnRemoveBookshelfBookRequest
        {
            add
            {
                Action<BookshelfBook, Action<BookshelfBook,bool>> onRemoveBookshelfBookRequest;
                var cmpEx = onRemoveBookshelfBookRequest = this.onRemoveBookshelfBookRequest;
                Action<BookshelfBook, Action<BookshelfBook,bool>> action;
                do
                {
                    action = cmpEx;
                    onRemoveBookshelfBookRequest = action + value;
                    cmpEx = Interlocked.CompareExchange(ref this.onRemoveBookshelfBookRequest, onRemoveBookshelfBookRequest, action);
                } while (cmpEx != action);
            }
            remove
            {
                Action<BookshelfBook, Action<BookshelfBook,bool>> onRemoveBookshelfBookRequest;
                var cmpEx = onRemoveBookshelfBookRequest = this.onRemoveBookshelfBookRequest;
                Action<BookshelfBook, Action<BookshelfBook,bool>> action;
                do
                {
                    action = cmpEx;
                    onRemoveBookshelfBookRequest = action - value;
                    cmpEx = Interlocked.CompareExchange(ref this.onRemoveBookshelfBookRequest, onRemoveBookshelfBookRequest, action);
                } while (cmpEx != action);
            }
        }

        /// <summary>
        /// Raised by HandleBookStopDownloadClick, including when a downloading book is clicked.
        /// Calling the inner callback with (book, true) stops that book's download.
        /// </summary>
        public event Action<BookshelfBook, Action<BookshelfBook,bool>> OnStopDownloadBookshelfBookRequest
        {
            add
            {
                Action<BookshelfBook, Action<BookshelfBook,bool>> onStopDownloadBookshelfBookRequest;
                var cmpEx = onStopDownloadBookshelfBookRequest = this.onStopDownloadBookshelfBookRequest;
                Action<BookshelfBook, Action<BookshelfBook,bool>> action;
                do
                {
                    action = cmpEx;
                    onStopDownloadBookshelfBookRequest = action + value;
                    cmpEx = Interlocked.CompareExchange(ref this.onStopDownloadBookshelfBookRequest, onStopDownloadBookshelfBookRequest, action);
                } while (cmpEx != action);
            }
            remove
            {
                Action<BookshelfBook, Action<BookshelfBook,bool>> onStopDownloadBookshelfBookRequest;
                var cmpEx = onStopDownloadBookshelfBookRequest = this.onStopDownloadBookshelfBookRequest;
                Action<BookshelfBook, Action<BookshelfBook,bool>> action;
                do
                {
                    action = cmpEx;
                    onStopDownloadBookshelfBookRequest = action - value;
                    cmpEx = Interlocked.CompareExchange(ref this.onStopDownloadBookshelfBookRequest, onStopDownloadBookshelfBookRequest, action);
                } while (cmpEx != action);
            }
        }

        /// <summary>
        /// Raised through TriggerOnUserBookshelfInformationAvailable once shelf data can be read
        /// from OrderedUserBookshelfInformation.
        /// </summary>
        public event Action OnUserBookshelfInformationAvailable
        {
            add
            {
                Action onUserBookshelfInformationAvailable;
                var cmpEx = onUserBookshelfInformationAvailable = this.onUserBookshelfInformationAvailable;
                Action action;
                do
                {
                    action = cmpEx;
                    onUserBookshelfInformationAvailable = action + value;
                    cmpEx = Interlocked.CompareExchange(ref this.onUserBookshelfInformationAvailable, onUserBookshelfInformationAvailable, action);
                } while (cmpEx != action);
            }
            remove
            {
                Action onUserBookshelfInformationAvailable;
                var cmpEx = onUserBookshelfInformationAvailable = this.onUserBookshelfInformationAvailable;
                Action action;
                do
                {
                    action = cmpEx;
                    onUserBookshelfInformationAvailable = action - value;
                    cmpEx = Interlocked.CompareExchange(ref this.onUserBookshelfInformationAvailable, onUserBookshelfInformationAvailable, action);
                } while (cmpEx != action);
            }
        }

        /// <summary>
        /// Raised through TriggerOnUserBookshelfInformationOrderChange after the shelf ordering has
        /// changed.
        /// </summary>
        public event Action OnUserBookshelfInformationOrderChange
        {
            add
            {
                Action onUserBookshelfInformationOrderChange;
                var cmpEx = onUserBookshelfInformationOrderChange = this.onUserBookshelfInformationOrderChange;
                Action action;
                do
                {
                    action = cmpEx;
                    onUserBookshelfInformationOrderChange = action + value;
                    cmpEx = Interlocked.CompareExchange(ref this.onUserBookshelfInformationOrderChange, onUserBookshelfInformationOrderChange, action);
                } while (cmpEx != action);
            }
            remove
            {
                Action onUserBookshelfInformationOrderChange;
                var cmpEx = onUserBookshelfInformationOrderChange = this.onUserBookshelfInformationOrderChange;
                Action action;
                do
                {
                    action = cmpEx;
                    onUserBookshelfInformationOrderChange = action - value;
                    cmpEx = Interlocked.CompareExchange(ref this.onUserBookshelfInformationOrderChange, onUserBookshelfInformationOrderChange, action);
                } while (cmpEx != action);
            }
        }

        /// <summary>
        /// Maps the stored category id to its current index in the ordered categories.
        /// </summary>
        public int SelectedCategoryPosition
        {
            get
            {
                // Returns 0 when there is no shelf data, no categories, or no category whose id
                // text matches. So 0 means either "first category" or "nothing matched".
                if (OrderedUserBookshelfInformation != null && OrderedUserBookshelfInformation.Categories != null)
                {
                    for (var i = 0;
                         i < OrderedUserBookshelfInformation.Categories.Count;
                         i++)
                    {
                        // Linear search by id text. With category ids 7, 12, 3 and
                        // selectedCategoryId "12", the loop returns 1. After a resort to 3, 12, 7
                        // it returns 2 without any setter call.
                        if (OrderedUserBookshelfInformation.Categories[i].CategoryId.ToString() == selectedCategoryId)
                        {
                            return i;
                        }
                    }
                    return 0;
                }
                return 0;
            }

            set
            {
                // Both bounds are checked. A negative value or any index at or past Count clears the
                // selection, so the getter falls back to 0.
                if (OrderedUserBookshelfInformation != null && OrderedUserBookshelfInformation.Categories != null &&
                    value >= 0 && OrderedUserBookshelfInformation.Categories.Count > value)
                {
                    // Stores the id rather than the index. Setting 1 on ids 7, 12, 3 stores "12",
                    // and the getter follows that category wherever it moves.
                    selectedCategoryId = OrderedUserBookshelfInformation.Categories[value].CategoryId.ToString();
                }
                else
                {
                    selectedCategoryId = string.Empty;
                }
            }
        }

        public IActionTrigger ActionTrigger { get; set; }

        public IBdb2HeaderHandler Bdb2HeaderHandler { get; set; }

        public BookProvider BookProvider { get; set; }

        public CultureInfoResolver CultureInfoResolver { get; set; }

        public BookstemOrderType CurrentBookstemOrderType { get; set; }

        public OnlineReaderUrlConfiguration OnlineReaderUrlConfiguration { get; set; }

        /// <summary>
        /// Pass-through to the provider's ordered shelf. A missing provider reads as null, and
        /// writes to it are silently dropped.
        /// </summary>
        public UserBookshelfInformation OrderedUserBookshelfInformation
        {
            get
            {
                return userBookshelfInformationProvider == null ? null : userBookshelfInformationProvider.OrderedUserBookshelfInformation;
            }
            set
            {
                if (userBookshelfInformationProvider == null) return;
                userBookshelfInformationProvider.OrderedUserBookshelfInformation = value;
            }
        }

        public SettingsStore SettingsStore { get; set; }

        public IThumbnailProvider ThumbnailProvider { get; set; }

        /// <summary>
        /// Reloads the shelf through the provider, as the constructor does once on creation.
        /// </summary>
        public void LoadBookShelf()
        {
            userBookshelfInformationProvider.LoadBookShelf();
        }

        /// <summary>
        /// forceResort is passed on unchanged. What it overrides is decided by the provider.
        /// </summary>
        public void ResortOrderedBookselfInformation(BookstemOrderType bookstemOrderType, bool forceResort = false)
        {
            userBookshelfInformationProvider.ResortOrderedBookselfInformation(bookstemOrderType, forceResort);
        }

        /// <summary>
        /// Called by the shelf provider side to raise OnUserBookshelfInformationAvailable. This is
        /// safe without subscribers because the field starts as a no-op.
        /// </summary>
        public void TriggerOnUserBookshelfInformationAvailable()
        {
            onUserBookshelfInformationAvailable();
        }

        public void TriggerOnBookshelfIsEmpty(bool isEmpty)
        {
            onBookshelfIsEmpty(isEmpty);
        }

        public void TriggerOnUserBookshelfInformationOrderChange()
        {
            onUserBookshelfInformationOrderChange();
        }

        /// <summary>
        /// Goes through the download confirmation event without the server reachability check that
        /// HandleBookItemClick performs.
        /// </summary>
        public void HandleBookDownloadClick(BookshelfBook bookshelfBook)
        {
            DownloadBook(bookshelfBook);
        }

        public void HandleBookImportClick(BookshelfBook bookshelfBook)
        {
            ImportBook(bookshelfBook);
        }

        /// <summary>
        /// Chooses the action from the book's current state in BookProvider, so the same click
        /// downloads, stops or opens depending on progress.
        /// </summary>
        public void HandleBookItemClick(BookshelfBook bookshelfBook)
        {
            switch (BookProvider.GetBookState(bookshelfBook))
            {
                case BookProvider.BookState.NotDownloaded:
                    // Either the main server or the fallback server is enough to offer the
                    // download. Only when both are unreachable is the abort event raised instead.
                    if (serverConnectionStateProvider.CanConnectToServer || serverConnectionStateProvider.CanConnectToFallbackServer)
                    {
                        DownloadBook(bookshelfBook);
                    }
                    else
                    {
                        if (onAbortDownloadBecauseNoInternet != null)
                        {
                            onAbortDownloadBecauseNoInternet();
                        }
                    }
                    break;
                case BookProvider.BookState.Downloading:
                    // Clicking a book that is downloading does not stop it at once. It goes
                    // through the stop confirmation event first.
                    HandleBookStopDownloadClick(bookshelfBook);
                    break;
                case BookProvider.BookState.Downloaded:
                    OpenBook(bookshelfBook);
                    break;
                default:
                    // Any other BookState value is only logged, and the click has no effect.
                    logger.Debug("Unhandled switch case in HandleBookItemClick.");
                    break;
            }
        }

        public void HandleBookOpenClick(BookshelfBook bookshelfBook)
        {
            OpenBook(bookshelfBook);
        }

        /// <summary>
        /// Does nothing when no handler subscribes to OnRemoveBookshelfBookRequest. The removal
        /// uses the book handed back through the callback, not the clicked one.
        /// </summary>
        public void HandleBookRemoveClick(BookshelfBook bookshelfBook)
        {
            if (onRemoveBookshelfBookRequest != null)
            {
                onRemoveBookshelfBookRequest(bookshelfBook, (book, removeBook) =>
                {
                    if (removeBook)
                    {
                        RemoveBook(book);
                    }
                });
            }
        }

        /// <summary>
        /// Removes every book of every given bookstem directly through BookProvider. Unlike
        /// HandleBookRemoveClick, no confirmation event is raised.
        /// </summary>
        public void HandleBookstemsRemoveClick(Bookstem[] bookstems)
        {
            foreach (var bookstem in bookstems)
            {
                foreach (var bookshelfBook in bookstem.Books)
                {
                    RemoveBook(bookshelfBook);
                }
            }
        }

        /// <summary>
        /// Does nothing without a subscriber. The callback resorts through the provider with
        /// forceResort left at its default of false.
        /// </summary>
        public void HandleBookSortClick()
        {
            if (onBookstemOrderTypeChangeRequest != null)
            {
                onBookstemOrderTypeChangeRequest(bookstemOrderType => userBookshelfInformationProvider.ResortOrderedBookselfInformation(bookstemOrderType));
            }
        }

        /// <summary>
        /// Does nothing when no handler subscribes to OnStopDownloadBookshelfBookRequest. Only a
        /// true answer calls StopDownloadBook.
        /// </summary>
        public void HandleBookStopDownloadClick(BookshelfBook bookshelfBook)
        {
            if (onStopDownloadBookshelfBookRequest != null)
            {
                onStopDownloadBookshelfBookRequest(bookshelfBook, (book, stopDownload) =>
                {
                    if (stopDownload)
                    {
                        StopDownloadBook(book);
                    }
                });
            }
        }

        /// <summary>
        /// Runs asynchronously through ActionTrigger, so the method returns before logout finishes.
        /// </summary>
        public void Logout()
        {
            ActionTrigger.FireAndForget(async () =>
            {
                // The local logged-in flag and user name are cleared before the server logout, so
                // they are already reset even if LogoutAsync fails.
                GenericStore.Singleton.PutValueType("logged_in", false);
                GenericStore.Singleton.PutValueType("username", string.Empty);
                try
                {
                    await closeService.LogoutAsync();
                }
                catch (Exception exception)
                {
                    logger.Error("While looout an error occured", exception);
                    crashReportManager.SendException(exception);
                }
                NavigateToView(GalnevoViews.Start, new LanguageArguments(), true, true);
            }, "Trigger logout process");
        }

        public void ShowNotificationIfNecessary()
        {
            notificationHandler.ShowNotificationIfNecessary();
        }

        /// <summary>
        /// Opens a book that is already downloaded in the reader view, with its file path taken
        /// from BookProvider.
        /// </summary>
        public void OpenBook(BookshelfBook bookshelfBook)
        {
            var arguments = new ReaderArguments()
            {
                BookshelfBook = bookshelfBook,
                BookPath = BookProvider.GetBookFilePath(bookshelfBook)
            };
            // Records this book as currently being read for the stored user name, or for an empty
            // name if none is stored. This happens before navigating to the reader.
            CurrentlyReadingHelper.SetCurrentlyReadingBookId(SettingsStore, GenericStore.Singleton.GetValueType("username", string.Empty), bookshelfBook.Id.ToString());
            NavigateToView(GalnevoViews.Reader, arguments, false, false);
        }

        /// <summary>
        /// Raises the download request. BookProvider.StartDownload runs only if a subscriber calls
        /// the callback with true.
        /// </summary>
        private void DownloadBook(BookshelfBook bookshelfBook)
        {
            onBookshelfBookDownloadRequest(bookshelfBook, downloadBook =>
            {
                if (downloadBook)
                {
                    BookProvider.StartDownload(bookshelfBook);
                }
            });
        }

        /// <summary>
        /// Null-checked because this event field has no initial no-op delegate.
        /// </summary>
        private void ImportBook(BookshelfBook bookshelfBook)
        {
            if (onBookImportClick != null)
            {
                onBookImportClick(bookshelfBook);
            }
        }

        /// <summary>
        /// Used both by the confirmed single removal and by the bulk bookstem removal.
        /// </summary>
        private void RemoveBook(BookshelfBook bookshelfBook)
        {
            BookProvider.RemoveBook(bookshelfBook);
        }

        private void StopDownloadBook(BookshelfBook bookshelfBook)
        {
            BookProvider.StopDownload(bookshelfBook);
        }

        #region Nested type: BookstemOrderType

        /// <summary>
        /// The orders a bookstem list can be sorted by. Title is the default set in the
        /// constructor.
        /// </summary>
        public enum BookstemOrderType
        {
            Title,
            ShortName
        }

        #endregion
    }
}
