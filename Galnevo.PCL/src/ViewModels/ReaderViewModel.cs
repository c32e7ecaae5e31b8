/*
 * Drives a book reader shown in a hybrid web view. It opens a book from a stream or an id, loads
 * chapter HTML into the web view, and exchanges calls and events with the page through a
 * ReaderToJsBridge. Setting BookOpeningResult starts loading local settings.
 * ProcessBookOpeningResult then waits for those settings, reads the per-book settings, loads the
 * saved chapter and scrolls to the saved element. Each time the page's bridge reports that it is
 * initialized, the display and filter settings are applied, a polling timer is started and the
 * merged annotations are published. Every poll, and every add, update or delete, runs
 * RetrieveUserContentUpdate under userContentMutex. It folds the manager's diff into the own,
 * classmate and trainer annotation lists and the bookmark list, then rebuilds the sorted merged
 * list the page shows.
 */
using System.Linq;
using Zenrizo.BRAVITOR.Clients.Core.UI;

namespace Galnevo.PCL.ViewModels
{
    using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
    using Zenrizo.BRAVITOR.Clients.Core.Helpers;
    using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
    using Zenrizo.BRAVITOR.Clients.Core.Messages;
    using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
    using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
    using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;
    using Zenrizo.BRAVITOR.Common.Core.Consts;
    using Zenrizo.BRAVITOR.Common.Core.BookContent;
    using Zenrizo.BRAVITOR.Common.Core.NotesValidation;
    using Zenrizo.BRAVITOR.Common.Core.PrettyDateTime;
    using Zenrizo.BRAVITOR.Common.Core.Search.Models;
    using Nito.AsyncEx;
    using Galnevo.PCL.BaseMvvm;
    using Galnevo.PCL.Infrastructure;
    using Galnevo.PCL.Interfaces;
    using Galnevo.PCL.Parameters;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;

    /// <summary>
    /// Navigation goes through NavigateToView, and Dispose extends base.Dispose. Most public
    /// methods assume that HybridWebView has been assigned, because they reach the page through the
    /// bridge created in its setter.
    /// </summary>
    public class ReaderViewModel : BaseViewModel
    {
        /// <summary>
        /// Seconds between user content polls. StartRecieveUserContentTimer turns this into a
        /// TimeSpan with TimeSpan.FromSeconds, so the timer fires every 15 seconds.
        /// </summary>
        private const int UserContentUpdateInterval = 15;

        private readonly Zenrizo.BRAVITOR.Clients.Core.DomainServices.IAdditionalContentProvider additionalContentProvider;
        private readonly ICloseService closeService;

        /// <summary>
        /// Set once, at the end of the constructor.
        /// HandleReaderToJsBridgeJavaScriptBridgeInitialized publishes annotations only when this
        /// is true.
        /// </summary>
        private readonly bool initialized;

        private readonly Zenrizo.BRAVITOR.Clients.Core.DomainServices.ILocalUserSettingsService localUserSettingsService;

        private readonly Zenrizo.BRAVITOR.Clients.Core.UI.ILocalizedBookContentProvider localizedBookContentProvider;
        /// <summary>
        /// Nito.AsyncEx AsyncLock, which is not reentrant. It serialises access to the three source
        /// annotation lists and to mergedAnnotations for RetrieveUserContentUpdate,
        /// GetAnnotationList and MergeAnnotationsAfterFilterChange. Code that already holds it must
        /// not take it again. For that reason TriggerAnnotationsMerge and PublishAnnotationsAsync
        /// take no lock of their own.
        /// </summary>
        private readonly AsyncLock userContentMutex = new AsyncLock();
        private readonly INotesValidator notesValidator;
        private readonly ISearchProvider searchProvider;
        private readonly IServerConnectionStateProvider serverConnectionStateProvider;
        private readonly ITimerFactory timerFactory;
        private readonly IUserContentManager userContentManager;
        private readonly Func<UserContext> userContextFactory;

        /// <summary>
        /// Kept apart from InformationDialog. Logout shows and hides it, and the bridge-initialized
        /// handler hides it on both its success and its failure path.
        /// </summary>
        private readonly IInformationDialog waitDialog;
        private BookOpeningResult bookOpeningResult;
        private IHybridWebView hybridWebView;
        /// <summary>
        /// Number of deleted bookmarks in the last diff that was applied. It starts at -1, so the
        /// first diff counts as a bookmark change even with zero deletions. For example, a first
        /// poll with 0 deleted bookmarks gives 0 != -1, which means a change, and the full update
        /// runs once.
        /// </summary>
        private int oldBookmarksDeletedCount = -1;

        private ReaderToJsBridge readerToJsBridge;
        private ITimer userContentTimer;

        /// <summary>
        /// Stores every dependency and reads the online reader URL and search configuration once.
        /// It then marks the reader as last seen for the stored username. initialized is set before
        /// the notification handler is asked to show anything.
        /// </summary>
        public ReaderViewModel(IUserContentManager userContentManager, ITimerFactory timerFactory, ILogger logger, ICloseService closeService, IActionTrigger actionTrigger, IInformationDialog waitDialog, IConfigurationProvider configurationProvider, ISearchProvider searchProvider, IAdditionalContentProvider additionalContentProvider, IXamarinLocalizationProvider localizationProvider, Func<UserContext> userContextFactory, IServerConnectionStateProvider serverConnectionStateProvider, IPrettyDateFormatter prettyDateFormatter, CultureInfoResolver cultureInfoResolver, ILocalUserSettingsService localUserSettingsService, SettingsStore settingsStore, INotesValidator notesValidator, BookProvider bookProvider, INotificationHandler notificationHandler, ICrashReportManager crashReportManager, ILocalizedBookContentProvider localizedBookContentProvider, IInformationDialog informationDialog)
        {
            this.userContentManager = userContentManager;
            this.timerFactory = timerFactory;
            this.Logger = logger;
            this.closeService = closeService;
            this.ActionTrigger = actionTrigger;
            this.waitDialog = waitDialog;

            this.OnlineReaderUrlConfiguration = configurationProvider.GetOnlineReaderUrlConfiguration();
            this.SearchConfiguration = configurationProvider.GetSearchConfiguration();
            this.searchProvider = searchProvider;
            this.additionalContentProvider = additionalContentProvider;

            this.LocalizationProvider = localizationProvider;

            this.userContextFactory = userContextFactory;

            this.serverConnectionStateProvider = serverConnectionStateProvider;

            this.PrettyDateFormatter = prettyDateFormatter;

            this.CultureInfoResolver = cultureInfoResolver;

            this.localUserSettingsService = localUserSettingsService;
            this.SettingsStore = settingsStore;
            this.notesValidator = notesValidator;
            this.BookProvider = bookProvider;
            this.CrashReportManager = crashReportManager;
            this.localizedBookContentProvider = localizedBookContentProvider;
            this.InformationDialog = informationDialog;

            // The username comes from GenericStore, with an empty default. HandleFatalError calls
            // the same helper with false when the reader is left after an error.
            CurrentlyReadingHelper.SetLastSeenOnReader(this.SettingsStore, GenericStore.Singleton.GetValueType<string>("username", string.Empty), true);

            this.initialized = true;
            notificationHandler.ShowNotificationIfNecessary();
        }

        /// <summary>
        /// Every event below starts with an empty delegate, so raising it needs no null check even
        /// when nobody has subscribed.
        /// </summary>
        public event Action OnBookmarksDeleted = delegate { };

        public event Action OnNewBookmarks = delegate { };

        public event Action<IList<AdditionalFile>> OnAdditionalFilesAreReady = delegate { };

        public event Action OnBookLoaded = delegate { };

        public event Action OnChapterLoaded = delegate { };

        public event Action<string> OnClassmateAnnotationClicked = delegate { };

        public event Action OnCurrentPositionChanged = delegate { };

        public event Action<string> OnOwnAnnotationClicked = delegate { };

        public event Action<List<AnnotationJavaScriptDTO>> OnPublishAnnotations = delegate { };

        public event Action<string, string, string> OnShowImage = delegate { };

        public event Action<string> OnTeacherAnnotationClicked = delegate { };

        public event Action<string> OnOpenMailClient = delegate { };

        public event Action<string> OnOpenExternalLink = delegate { };

        public event Action OnShowAnnotationToggle = delegate { };

        /// <summary>
        /// The numbers matter. ConvertToAnnotationDto sends the int cast as AuthorType, and
        /// HandleAnnotationClicked parses the page's string with Enum.TryParse, which accepts
        /// "Trainer" or "1" alike. A number with no member, such as "7", also parses and falls into
        /// the default branch.
        /// </summary>
        public enum AnnotationAuthorType
        {
            Own = 0,
            Classmate = 2,
            Trainer = 1
        }

        public enum AnnotationPrivacy
        {
            Public = 1,
            Private = 0
        }

        public enum AnnotationType
        {
            Note = 0,
            Highlight = 1
        }

        public IActionTrigger ActionTrigger { get; set; }

        public IXamarinLocalizationProvider LocalizationProvider { get; set; }

        public IList<AdditionalFile> AdditionalFiles { get; set; }

        public bool AnnotationHasBeenClicked { get; set; }

        public bool IsEditingAnnotation { get; set; }

        /// <summary>
        /// The backing field stays at -1 until ProcessBookOpeningResult copies the chapter count of
        /// the opened book into it.
        /// </summary>
        public int BookChapterCount
        {
            get
            {
                return this.bookChapterCount;
            }

            set
            {
                this.bookChapterCount = value;
            }
        }

        public Guid BookGuid { get; set; }

        public BookOpeningResult BookOpeningResult
        {
            get
            {
                return this.bookOpeningResult;
            }

            set
            {
                this.bookOpeningResult = value;
                // Assigning the result starts loading the local user settings in the background;
                // ProcessBookOpeningResult awaits that load before the first chapter is loaded.
                this.prepareBookTask = this.PrepareBookAsync();
                // The same prepareBookTask is also awaited in ProcessBookOpeningResult. Awaiting
                // one Task more than once is allowed, and every await sees the same completion or
                // exception.
                this.ActionTrigger.FireAndForget(
                    async () =>
                        {
                            await this.prepareBookTask;
                        },
                    "Preparing book");
            }
        }

        public BookProvider BookProvider { get; set; }

        /// <summary>
        /// Stays at -1 until a book is processed. LoadChapter puts it into the base URL of each
        /// chapter's HTML.
        /// </summary>
        public short BookVersion
        {
            get
            {
                return this.bookVersion;
            }

            set
            {
                this.bookVersion = value;
            }
        }

        /// <summary>
        /// The getter returns the live list. HandleDeletedBookmarks and SortBookmarks assign new
        /// lists to the field, so a list a caller fetched earlier no longer reflects later updates.
        /// </summary>
        public List<Bookmark> Bookmarks
        {
            get
            {
                return this.bookmarks;
            }

            set
            {
                this.bookmarks = value;
            }
        }

        public BookshelfBook BookshelfBook { get; set; }

        public ICrashReportManager CrashReportManager { get; set; }

        public CultureInfoResolver CultureInfoResolver { get; set; }

        /// <summary>
        /// Nothing is stored in this class. Each get and set goes to ReadingPosition.ChapterNumber
        /// of the UserContext that the factory returns at that moment.
        /// </summary>
        public int CurrentChapter
        {
            get
            {
                var userContext = this.userContextFactory();
                return userContext.ReadingPosition.ChapterNumber;
            }

            private set
            {
                var userContext = this.userContextFactory();
                userContext.ReadingPosition.ChapterNumber = value;
            }
        }

        /// <summary>
        /// Chapter and scroll location, joined by " - ". For example, chapter 3 at location 1200
        /// gives "3 - 1200".
        /// </summary>
        public string CurrentPosition
        {
            get
            {
                var userContext = this.userContextFactory();
                return userContext.ReadingPosition.ChapterNumber + " - " + userContext.ReadingPosition.Location;
            }
        }

        public string BravitorIdToJumpTo { get; set; }

        /// <summary>
        /// Assigning a web view creates a new bridge and subscribes the six handlers. Dispose
        /// unsubscribes the same six from the bridge held in the field at that time.
        /// </summary>
        public IHybridWebView HybridWebView
        {
            get
            {
                return this.hybridWebView;
            }

            set
            {
                this.hybridWebView = value;
                this.readerToJsBridge = new ReaderToJsBridge(this.hybridWebView);
                this.readerToJsBridge.OpenUrlInWebView += this.HandleOpenUrlInWebView;
                this.readerToJsBridge.PositionChanged += this.HandlePositionChanged;
                this.readerToJsBridge.JavaScriptBridgeInitialized += this.HandleReaderToJsBridgeJavaScriptBridgeInitialized;
                this.readerToJsBridge.NavigateToChapter += this.HandleReaderToJsBridgeNavigateToChapter;
                this.readerToJsBridge.AnnotationClicked += this.HandleAnnotationClicked;
                this.readerToJsBridge.BookImageClicked += this.HandleBookImageClicked;
            }
        }

        public IInformationDialog InformationDialog { get; set; }

        public IEnumerable<AnnotationSearchResult> LastAnnotationSearchResult { get; set; }

        public IEnumerable<SearchResult> LastContentSearchResult { get; set; }

        public bool IsSearchNotesButtonActive { get; set; }

        public string LastSearchWord { get; set; }

        public LocalUserSettings LocalUserSettings { get; private set; }

        public ILogger Logger { get; set; }

        public OnlineReaderUrlConfiguration OnlineReaderUrlConfiguration { get; set; }

        public string PositionToJumpTo { get; set; }

        public IPrettyDateFormatter PrettyDateFormatter { get; set; }

        /// <summary>
        /// Shares its field with the bridge created by the HybridWebView setter. Assigning here
        /// replaces the bridge without subscribing any handlers.
        /// </summary>
        public ReaderToJsBridge ReaderToJsBridge
        {
            get
            {
                return this.readerToJsBridge;
            }

            protected set
            {
                this.readerToJsBridge = value;
            }
        }

        /// <summary>
        /// The last scroll position reported by the page. HandlePositionChanged also copies it into
        /// ReadingPosition.Location.
        /// </summary>
        public int ReadingPosition { get; set; }

        public SearchConfiguration SearchConfiguration { get; set; }

        public SettingsStore SettingsStore { get; set; }

        /// <summary>
        /// Assigning the current value returns at once, so nothing is persisted, pushed or merged.
        /// PrepareBookAsync writes the backing field directly and so skips these side effects.
        /// While LocalUserSettings is still null, only the field changes; the page and the merge
        /// are still updated.
        /// </summary>
        public bool ShowClassmateAnnotations
        {
            get
            {
                return this.showClassmateAnnotations;
            }

            set
            {
                // Setter order: backing field, then the persisted flag, then page visibility, then
                // the toggle event, then a merge queued behind the mutex.
                if (this.showClassmateAnnotations == value)
                {
                    return;
                }

                this.showClassmateAnnotations = value;
                if (this.LocalUserSettings != null)
                {
                    this.LocalUserSettings.IsAnnotationsFilterClassmatesSelected = value;
                }

                this.ChangeAnnotationVisibility();
                this.OnShowAnnotationToggle();

                // The merge publishes with fire-and-forget, so the lock is not held across the web
                // view call.
                this.MergeAnnotationsAfterFilterChange();
            }
        }

        public bool ShowOwnAnnotations
        {
            get
            {
                return this.showOwnAnnotations;
            }

            set
            {
                // Only this setter catches exceptions; the classmate and trainer setters let
                // failures propagate to the caller.
                try
                {
                    if (this.showOwnAnnotations == value)
                    {
                        return;
                    }

                    // The same sequence as the classmate setter. Here a failure in any step,
                    // including the queued merge, is logged.
                    this.showOwnAnnotations = value;
                    if (this.LocalUserSettings != null)
                    {
                        this.LocalUserSettings.IsAnnotationsFilterOwnSelected = value;
                    }

                    this.ChangeAnnotationVisibility();
                    this.OnShowAnnotationToggle();

                    this.MergeAnnotationsAfterFilterChange();
                }
                catch (Exception ex)
                {
                    this.Logger.Error(ex);
                }
            }
        }

        public bool ShowTrainerAnnotations
        {
            get
            {
                return this.showTrainerAnnotations;
            }

            set
            {
                if (this.showTrainerAnnotations == value)
                {
                    return;
                }

                // Trainer filter. It mirrors the other two setters, and its value selects
                // trainerAnnotations in TriggerAnnotationsMerge.
                this.showTrainerAnnotations = value;
                if (this.LocalUserSettings != null)
                {
                    this.LocalUserSettings.IsAnnotationsFilterTrainerSelected = value;
                }

                this.ChangeAnnotationVisibility();
                this.OnShowAnnotationToggle();

                this.MergeAnnotationsAfterFilterChange();
            }
        }

        public string SubChapterToJumpTo { get; set; }

        /// <summary>
        /// Null until the page reports a top element. HandlePositionChanged overwrites it only when
        /// a value is reported, so a null report keeps the last known element.
        /// </summary>
        public BravitorId? TopMostElementId
        {
            get
            {
                var userContext = this.userContextFactory();
                return userContext.ReadingPosition.TopMostElementId;
            }
        }

        /// Adds a bookmark at the current reading position, saves it and refreshes the user content.
        public async Task AddBookmarkAsync(string text)
        {
            // When the page has reported no top element yet, the bookmark starts at a default
            // BravitorId. Created uses local time here, while annotations use UTC.
            var bookmark = new Bookmark
                               {
                                   BookId = this.BookOpeningResult.Book.Id,
                                   ChapterNumber = this.CurrentChapter,
                                   Created = DateTime.Now,
                                   Id = Guid.NewGuid(),
                                   IsDeleted = false,
                                   StartId = this.TopMostElementId ?? new BravitorId(),
                                   Text = text,
                                   BookVersion = this.bookOpeningResult.Book.BookVersion
                               };
            // The bookmark is not added to the local list here. It arrives through the diff of the
            // refresh that follows the forced save.
            this.userContentManager.AddBookmark(bookmark);
            await this.userContentManager.ForceSavingAsync();
            await this.RetrieveUserContentUpdate();
        }

        /// Adds a highlight for the marked text, saves it and refreshes the user content.
        public async Task AddHighlightAsync(BravitorId startId, BravitorId endId, string markedText)
        {
            // Turning own annotations back on goes through the setter. The setter persists the
            // flag, updates page visibility and queues a merge, so the new highlight can be seen.
            if (!this.ShowOwnAnnotations)
            {
                this.ShowOwnAnnotations = true;
            }

            var userContext = this.userContextFactory();

            // A highlight is an annotation with empty Text. ConvertToAnnotationDto labels it
            // "highlight" for that reason. Its Rights value is 0.
            var annotation = new Annotation
                                 {
                                     Id = Guid.NewGuid(),
                                     AuthorFirstName = userContext.User.FirstName,
                                     AuthorLastName = userContext.User.LastName,
                                     BookVersion = this.bookOpeningResult.Book.BookVersion,
                                     ChapterNumber = this.CurrentChapter,
                                     Created = DateTime.UtcNow,
                                     Modified = DateTime.UtcNow,
                                     StartId = startId,
                                     EndId = endId,
                                     MarkedText = markedText,
                                     Text = string.Empty,
                                     Rights = 0
                                 };
            this.userContentManager.AddAnnotation(annotation);
            await this.userContentManager.ForceSavingAsync();
            await this.RetrieveUserContentUpdate();
        }

        /// Adds a note for the marked text, saves it and refreshes the user content.
        public async Task AddNoteAsync(BravitorId startId, BravitorId endId, string markedText, string text, int annotationRights)
        {
            if (!this.ShowOwnAnnotations)
            {
                this.ShowOwnAnnotations = true;
            }

            var userContext = this.userContextFactory();

            // Non-empty Text makes ConvertToAnnotationDto label this annotation "note". A note
            // saved with empty text would be shown as a highlight.
            var annotation = new Annotation
                                 {
                                     Id = Guid.NewGuid(),
                                     AuthorFirstName = userContext.User.FirstName,
                                     AuthorLastName = userContext.User.LastName,
                                     BookVersion = this.bookOpeningResult.Book.BookVersion,
                                     ChapterNumber = this.CurrentChapter,
                                     Created = DateTime.UtcNow,
                                     Modified = DateTime.UtcNow,
                                     StartId = startId,
                                     EndId = endId,
                                     MarkedText = markedText,
                                     Text = text,
                                     Rights = annotationRights
                                 };
            // As with highlights, the local lists change only when RetrieveUserContentUpdate
            // applies the manager's diff after the save.
            this.userContentManager.AddAnnotation(annotation);
            await this.userContentManager.ForceSavingAsync();
            await this.RetrieveUserContentUpdate();
        }

        /// <summary>
        /// Both calls are null-conditional. Before the timer exists this only clears the manager's
        /// provided content state.
        /// </summary>
        public void ClearContentCache()
        {
            this.userContentTimer?.Pause();
            this.userContentManager?.ClearProvidedContentState();
        }

        /// <summary>
        /// The mark is removed from the page first and then from the manager. ownAnnotations and
        /// the other lists change only when the following diff reports the deletion.
        /// </summary>
        public async Task DeleteAnnotationAsync(Guid id)
        {
            await this.readerToJsBridge.DeleteAnnotationAsync(id);
            this.userContentManager.DeleteAnnotation(id);
            await this.RetrieveUserContentUpdate();
        }

        /// <summary>
        /// Unlike the add methods, no ForceSavingAsync is awaited before the refresh.
        /// </summary>
        public async Task DeleteBookmarkAsync(Guid id)
        {
            this.userContentManager.DeleteBookmark(id);
            await this.RetrieveUserContentUpdate();
        }

        public override void Dispose()
        {
            // fire and forget the saving of the settings, app could be closed and view resources are free before the savings are finished
            this.ActionTrigger.FireAndForget(
                async () =>
                    {
                        await this.localUserSettingsService.StoreSettingsAsync(this.LocalUserSettings);
                    },
                "Saving LocalUserSettings");
            // Pauses polling before the bridge handlers are removed.
            this.ClearContentCache();

            this.readerToJsBridge.OpenUrlInWebView -= this.HandleOpenUrlInWebView;
            this.readerToJsBridge.PositionChanged -= this.HandlePositionChanged;
            this.readerToJsBridge.JavaScriptBridgeInitialized -= this.HandleReaderToJsBridgeJavaScriptBridgeInitialized;
            this.readerToJsBridge.NavigateToChapter -= this.HandleReaderToJsBridgeNavigateToChapter;
            this.readerToJsBridge.AnnotationClicked -= this.HandleAnnotationClicked;
            this.readerToJsBridge.BookImageClicked -= this.HandleBookImageClicked;
            // Once the field is null, any method that reaches the bridge through it throws
            // NullReferenceException. Dispose therefore has to come after the last call that uses
            // the reader.
            this.readerToJsBridge = null;

            base.Dispose();
        }

        /// <summary>
        /// Returns a copy taken while holding the mutex. Callers can enumerate it while a later
        /// poll clears and rebuilds mergedAnnotations.
        /// </summary>
        public async Task<List<AnnotationJavaScriptDTO>> GetAnnotationList()
        {
            using (await this.userContentMutex.LockAsync())
            {
                return new List<AnnotationJavaScriptDTO>(this.mergedAnnotations);
            }
        }

        /// <summary>
        /// Chapter numbers start at 1, so chapter 1 reads Chapters[0]. Chapter 0, a negative
        /// number, or a number above the chapter count returns an empty string.
        /// </summary>
        public string GetTitleForChapter(int chapter)
        {
            chapter--;
            if (this.BookOpeningResult.Book.Chapters.Count > chapter && chapter >= 0)
            {
                return this.BookOpeningResult.Book.Chapters[chapter].Title;
            }

            return string.Empty;
        }

        /// <summary>
        /// Each GoTo overload shows a wait text, asks the page to move, and waits 300 ms before
        /// hiding the dialog. Any exception goes to HandleFatalError, which leaves the reader for
        /// the bookshelf.
        /// </summary>
        public async Task GoTo(string htmlSelector)
        {
            try
            {
                this.InformationDialog.ShowWait(this.LocalizationProvider.GetLocalizedTextByName("AppToC_ScrollToCurrentPositionButton_Text"));
                await this.ReaderToJsBridge.NavigateToChapterInternalLinkAsync(htmlSelector);

                // Keeps the wait dialog up for 300 ms after the bridge call returns.
                await Task.Delay(300);

                this.InformationDialog.HideWait();
            }
            catch (Exception ex)
            {
                this.HandleFatalError(this.LocalizationProvider.GetLocalizedTextByName("AppError_UnhandledExceptionTitle_Text"), ex);
            }
        }

        public async Task GoTo(int position)
        {
            try
            {
                this.InformationDialog.ShowWait(this.LocalizationProvider.GetLocalizedTextByName("AppToC_ScrollToCurrentPositionButton_Text"));
                // The position is sent to the page as its decimal string, for example 1200 becomes
                // "1200".
                await this.ReaderToJsBridge.ScrollToPosition(position.ToString());

                await Task.Delay(300);

                this.InformationDialog.HideWait();
            }
            catch (Exception ex)
            {
                this.HandleFatalError(this.LocalizationProvider.GetLocalizedTextByName("AppError_UnhandledExceptionTitle_Text"), ex);
            }
        }

        /// <summary>
        /// A null id does nothing and shows no dialog. ProcessBookOpeningResult depends on this
        /// when a book has no saved element.
        /// </summary>
        public async Task GoTo(BravitorId? bravitorId)
        {
            if (bravitorId != null)
            {
                try
                {
                    this.InformationDialog.ShowWait(this.LocalizationProvider.GetLocalizedTextByName("AppToC_ScrollToCurrentPositionButton_Text"));
                    await this.ReaderToJsBridge.ScrollToPositionByBravitorId(bravitorId.ToString());

                    await Task.Delay(300);

                    this.InformationDialog.HideWait();
                }
                catch (Exception ex)
                {
                    this.HandleFatalError(this.LocalizationProvider.GetLocalizedTextByName("AppError_UnhandledExceptionTitle_Text"), ex);
                }
            }
        }

        /// <summary>
        /// The whole result set is kept so that the bridge-initialized handler can mark it again
        /// after the next chapter load. Only results in the current chapter contribute positions.
        /// For example, results in chapters 2 and 3 while chapter 3 is open send only chapter 3's
        /// locations.
        /// </summary>
        public async Task HighlightSearchResultsAsync(IEnumerable<SearchResult> contentSearchResult)
        {
            this.LastContentSearchResult = contentSearchResult;
            var positionList = new List<int>();

            foreach (var searchResult in contentSearchResult)
            {
                if (searchResult.ChapterNumber == this.CurrentChapter)
                {
                    positionList.AddRange(searchResult.MarkedLocations.ToList());
                }
            }

            await this.ReaderToJsBridge.AttentionToByPositionsAsync(positionList.ToArray());
        }

        /// <summary>
        /// Delegates to the notes validator. The result is returned to the caller and not acted on
        /// here.
        /// </summary>
        public Zenrizo.BRAVITOR.Common.Core.NotesValidation.ValidationResult IsAnnotationValid(BravitorId startId, BravitorId endId, string text, string markedText)
        {
            return this.notesValidator.IsAnnotationValid(startId, endId, text, markedText);
        }

        public ValidationResult IsBookmarkValid(string text)
        {
            return this.notesValidator.IsBookmarkValid(text);
        }

        /// Loads the chapter with the given chapter number. Raises OnChapterLoaded when the
        /// chapter is ready for display.
        public async Task LoadChapter(int chapter)
        {
            // A request for the chapter already held in ReadingPosition.ChapterNumber does
            // nothing: no reload and no OnChapterLoaded.
            try
            {
                if (chapter != this.CurrentChapter)
                {

                    this.InformationDialog.ShowWait(this.LocalizationProvider.GetLocalizedTextByName("AppReaderPage_LoadingChapter_Text"));

                    // The chapter number is written to the user context before the HTML is
                    // fetched. If fetching throws, the context already holds the new number.
                    this.CurrentChapter = chapter;
                    // The user's default annotation right is parsed from its stored name and sent
                    // along with the chapter request.
                    var bookContent = await this.localizedBookContentProvider.GetChapterHtmlForDisplayAsync(chapter, AnnotationRightsNames.Parse(this.userContextFactory().User.DefaultAnnotationRight));

                    // The semaphore starts with one slot, and the first WaitAsync takes it at
                    // once. The second WaitAsync then blocks until the bridge-initialized event
                    // calls Release. The wait has no timeout.
                    var waitForChapterLoadedActionSemaphore = new AsyncSemaphore(1);

                    await waitForChapterLoadedActionSemaphore.WaitAsync();

                    Action setSemaphoreFree = waitForChapterLoadedActionSemaphore.Release;
                    // The temporary handler is attached before LoadHtml, so an initialization that
                    // fires quickly is not missed.
                    // HandleReaderToJsBridgeJavaScriptBridgeInitialized runs on the same event.
                    this.readerToJsBridge.JavaScriptBridgeInitialized += setSemaphoreFree;
                    this.HybridWebView.LoadHtml(bookContent, "galnevo://" + this.bookVersion + "/" + this.BookGuid + "/");
                    await waitForChapterLoadedActionSemaphore.WaitAsync(); // wait util javascript bridge is initialized
                    // The temporary handler is detached so that later initializations do not
                    // release this semaphore.
                    this.readerToJsBridge.JavaScriptBridgeInitialized -= setSemaphoreFree;

                    waitForChapterLoadedActionSemaphore.Release();

                    this.OnChapterLoaded();
                    this.InformationDialog.HideWait();
                }
            }
            catch (Exception ex)
            {
                this.HandleFatalError(this.LocalizationProvider.GetLocalizedTextByName("AppError_UnhandledExceptionTitle_Text"), ex);
            }
        }

        /// <summary>
        /// Public overload that takes a message. The private LogError(Exception) overload is the
        /// one passed to the timer factory as the error callback.
        /// </summary>
        public void LogError(string message, Exception innerException)
        {
            this.Logger.Error(message, innerException);
        }

        /// Logging out the user suspending network interactions, delete the user information
        /// and exiting the ReaderViewModel.
        public void Logout()
        {
            // All steps run inside the fire-and-forget action, so Logout returns before the logout
            // finishes. The stored login flag and username are cleared before
            // closeService.LogoutAsync, and navigation to Start happens only after it completes.
            this.ActionTrigger.FireAndForget(
                async () =>
                    {
                        this.waitDialog.ShowWait(this.LocalizationProvider.GetLocalizedTextByName("AppError_LogoutButton_Text"));
                        GenericStore.Singleton.PutValueType<bool>("logged_in", false);
                        GenericStore.Singleton.PutValueType<string>("username", string.Empty);
                        await this.closeService.LogoutAsync(null);
                        this.waitDialog.HideWait();
                        this.NavigateToView(GalnevoViews.Start, new LanguageArguments(), true, true);
                    },
                "Trigger logout process");
        }

        /// <summary>
        /// Loads the book identified by the given inputStream.
        /// </summary>
        /// <param name="bookFileStream">Stream representing the book to open with Light BRAVITOR rendering engine</param>
        public async Task OpenBook(Stream bookFileStream)
        {
            // The coordinator is resolved from the service locator on every call, not injected.
            IUserContextChangeCoordinator userContextChangeCoordinator = ServiceLocator.Container.GetInstance<IUserContextChangeCoordinator>();

            try
            {
                // Assigning the result starts PrepareBookAsync. ProcessBookOpeningResult is async
                // void, so its failures are caught in its own handler and never reach this catch.
                this.BookOpeningResult = await userContextChangeCoordinator.OpenOrChangeBookAsync(bookFileStream, new Progress<ReaderBusyProgressInfo>());

                this.ProcessBookOpeningResult();
            }
            catch (Exception e)
            {
                this.HandleFatalError(this.LocalizationProvider.GetLocalizedTextByName("AppError_OpenBookUnknownErrorTitle_Text"), e);
            }
        }

        /// Loads the book identified by the given ID in the highest available version.
        public async Task OpenBook(string bookId)
        {
            IUserContextChangeCoordinator userContextChangeCoordinator = ServiceLocator.Container.GetInstance<IUserContextChangeCoordinator>();

            try
            {
                // The newest version is looked up with the raw string. new Guid then throws
                // FormatException if the id is not in GUID format, and that exception is handled
                // below.
                var newestBookVersion = this.BookProvider.GetNewestAvailableBookVersion(bookId);

                this.BookOpeningResult = await userContextChangeCoordinator.OpenOrChangeBookAsync(new Guid(bookId), newestBookVersion, new Progress<ReaderBusyProgressInfo>());

                this.ProcessBookOpeningResult();
            }
            catch (Exception e)
            {
                this.HandleFatalError(this.LocalizationProvider.GetLocalizedTextByName("AppError_OpenBookUnknownErrorTitle_Text"), e);
            }
        }

        /// Process the bookOpeningResult
        private async void ProcessBookOpeningResult()
        {
            try
            {
                // Waits for the local settings first, so the filter flags and font choice exist
                // before any chapter HTML loads. The chapter count, version and guid are copied
                // next because LoadChapter uses them to build the base URL.
                await this.prepareBookTask;

                this.bookChapterCount = this.BookOpeningResult.Book.Chapters.Count;
                this.bookVersion = this.BookOpeningResult.Book.BookVersion;
                this.BookGuid = this.BookOpeningResult.Book.Id;

                // get the users reading settings for the current opened book
                var bookUserSettingsSerivce = ServiceLocator.Container.GetInstance<IBookUserSettingsService>();
                var localBookUserSettings = await bookUserSettingsSerivce.GetBookUserSettingsOrDefaultAsync();
                this.OnBookLoaded();

                // A saved chapter that is null or below 1 becomes 1. For example, null gives 1, 0
                // gives 1, and 4 stays 4.
                var chapterNumber = Math.Max(localBookUserSettings.ChapterNumber ?? 1, 1);
                await this.LoadChapter(chapterNumber);
                // Uses the BravitorId? overload, so a book with no saved element stays where the
                // chapter loaded.
                await this.GoTo(localBookUserSettings.CurrentElementId);
            }
            catch (Exception e)
            {
                this.HandleFatalError(this.LocalizationProvider.GetLocalizedTextByName("AppError_OpenBookUnknownErrorTitle_Text"), e);
            }
        }

        public void PauseReceiveUserContentTimer()
        {
            if (this.userContentTimer != null)
            {
                this.userContentTimer.Pause();
            }
        }

        /// <summary>
        /// Reads mergedAnnotations without taking the mutex. RetrieveUserContentUpdate calls it
        /// while holding the lock. The bridge and the event each receive their own copy, so neither
        /// shares the field's list.
        /// </summary>
        public async Task PublishAnnotationsAsync()
        {
            await this.readerToJsBridge.AddAnnotationsFromList(new List<AnnotationJavaScriptDTO>(this.mergedAnnotations));
            this.OnPublishAnnotations(new List<AnnotationJavaScriptDTO>(this.mergedAnnotations));
        }

        /// Sets the display optimisation (font type and size) and saves it.
        public async Task SafeDisplaySettingsAsync(FontFamily fontFamily, FontSize fontSize)
        {
            // LocalUserSettings is null until PrepareBookAsync completes, so this must run after a
            // book has been opened.
            this.LocalUserSettings.SelectedFontFamily = fontFamily;
            this.LocalUserSettings.SelectedFontSize = fontSize;
            await this.localUserSettingsService.StoreSettingsAsync(this.LocalUserSettings);
        }

        public IEnumerable<AnnotationSearchResult> SearchForAnnotation(string searchString)
        {
            return this.searchProvider.SearchInAnnotations(searchString);
        }

        public IEnumerable<SearchResult> SearchForContent(string searchString)
        {
            return this.searchProvider.SearchInBookContent(searchString);
        }

        /// <summary>
        /// The first call creates the timer, with RetrieveUserContentUpdate as the tick and the
        /// private LogError as the error callback. Later calls only resume it. The
        /// bridge-initialized handler calls this after every chapter load.
        /// </summary>
        public void StartRecieveUserContentTimer()
        {
            if (this.userContentTimer != null)
            {
                this.userContentTimer.Continue();
            }
            else
            {
                this.userContentTimer = this.timerFactory.CreateTimer(this.RetrieveUserContentUpdate, TimeSpan.FromSeconds(UserContentUpdateInterval), this.LogError);
            }
        }

        /// <summary>
        /// The merge runs asynchronously once any running user content update has released the
        /// mutex, so the calling thread is not blocked.
        /// </summary>
        private void MergeAnnotationsAfterFilterChange()
        {
            // Queued through ActionTrigger so the setter returns at once. The merge runs only
            // after any poll holding the mutex has finished.
            this.ActionTrigger.FireAndForget(
                async () =>
                    {
                        using (await this.userContentMutex.LockAsync())
                        {
                            this.TriggerAnnotationsMerge(true);
                        }
                    },
                "Merge annotations after filter change");
        }

        /// Merges the classmateAnnotations and ownAnnotations and sorts them ascending after ChapterNumber and StartId
        /// which leads to the correct order of annotations in SidePanels popups
        public void TriggerAnnotationsMerge(bool publish = false)
        {
            // Rebuilds the list from scratch on each call: it clears it, converts each visible
            // source annotation, then sorts. Callers in this class hold userContentMutex while
            // calling it.
            this.mergedAnnotations.Clear();

            if (this.ShowClassmateAnnotations)
            {
                foreach (var annotation in this.classmateAnnotations)
                {
                    this.mergedAnnotations.Add(this.ConvertToAnnotationDto(annotation, AnnotationAuthorType.Classmate));
                }
            }

            if (this.ShowOwnAnnotations)
            {
                foreach (var annotation in this.ownAnnotations)
                {
                    this.mergedAnnotations.Add(this.ConvertToAnnotationDto(annotation, AnnotationAuthorType.Own));
                }
            }

            if (this.ShowTrainerAnnotations)
            {
                foreach (var annotation in this.trainerAnnotations)
                {
                    this.mergedAnnotations.Add(this.ConvertToAnnotationDto(annotation, AnnotationAuthorType.Trainer));
                }
            }

            // OrderBy and ThenBy are stable sorts. When two annotations have the same chapter and
            // start location, they keep the insertion order: classmate, own, trainer.
            this.SortAnnotations();

            if (publish)
            {
                // Only filter changes pass publish as true. RetrieveUserContentUpdate passes false
                // and awaits PublishAnnotationsAsync itself while still holding the lock.
                this.ActionTrigger.FireAndForget(
                    async () =>
                        {
                            await this.PublishAnnotationsAsync();
                        },
                    "Publish Annotation to HighlightsSidePanel.");
            }
        }

        /// <summary>
        /// Only reads CanConnectToServer. No connection attempt is made here.
        /// </summary>
        public bool TryReconnect()
        {
            return this.serverConnectionStateProvider.CanConnectToServer;
        }

        /// <summary>
        /// Only own annotations can be edited. Single throws when the id is not in ownAnnotations,
        /// or appears there more than once. The list entry is changed in place before the manager
        /// is told.
        /// </summary>
        public async Task UpdateAnnotationAsync(Guid annotationId, string newText, int rights)
        {
            this.Logger.Info("Updating Annotation");
            var annotationPersistableUserContent = this.ownAnnotations.Single(x => x.Id == annotationId);
            annotationPersistableUserContent.Rights = rights;
            annotationPersistableUserContent.Text = newText;
            annotationPersistableUserContent.Modified = DateTime.UtcNow;

            this.userContentManager.UpdateAnnotation(annotationPersistableUserContent);

            await this.userContentManager.ForceSavingAsync();
            await this.RetrieveUserContentUpdate();
        }

        /// Returns the abstract as plain, HTML-less text.
        public string GetAbstractAsNormalText()
        {
            // The lazy pattern removes each tag separately, and entities are decoded afterwards.
            // For example, "<p>A &amp; B</p>" becomes "A & B".
            return WebUtility.HtmlDecode(Regex.Replace(this.BookOpeningResult.Book.Abstract, "<.*?>", string.Empty));
        }

        /// prepares a authors string like 'Mustermann, Max, ' + 'MustermannMax2, ' .. 'MustermannMax_n';
        public string GetAllReceivedAuthors()
        {
            // Each author is followed by ", ", and the last two characters are cut only when at
            // least one author exists. For example, ["A", "B"] gives "A, B", and an empty list
            // gives an empty string.
            string authorsString = string.Empty;
            int i = 0;
            foreach (string author in this.BookOpeningResult.Book.Authors)
            {
                authorsString = authorsString + author + ", ";
                i++;
            }

            if (i != 0)
            {
                authorsString = authorsString.Remove(authorsString.Length - 2);
            }

            return authorsString;
        }

        /// restructures the annotation markedText for the views
        private string AnnotationMarkedTextTruncated(string markedText)
        {
            // Newlines, carriage returns and tabs become spaces, and runs of spaces collapse to
            // one. The result is always wrapped in "[...] " and " [...]".
            string outputMarkedText = markedText;
            outputMarkedText = outputMarkedText.Replace('\n', ' ');
            outputMarkedText = outputMarkedText.Replace('\r', ' ');
            outputMarkedText = outputMarkedText.Replace('\t', ' ');
            outputMarkedText = Regex.Replace(outputMarkedText, @"[ ]+", " ");

            // formats the annotation text for the listview and pop-up
            if (!string.IsNullOrEmpty(outputMarkedText))
            {
                // Text longer than 150 characters is cut to its first 146. For example, 200
                // characters become 146 plus the markers, while exactly 150 are kept whole.
                return outputMarkedText.Length > 150 ? string.Format("[...] {0} [...]", outputMarkedText.Substring(0, 146)) : string.Format("[...] {0} [...]", outputMarkedText);
            }

            return string.Format("[...] {0} [...]", outputMarkedText);
        }

        /// <summary>
        /// Runs on the thread pool and is not awaited, so the setters return before the page
        /// changes. The task reads the fields when it runs. Errors are logged and reported there
        /// and never reach the setter's caller.
        /// </summary>
        private void ChangeAnnotationVisibility()
        {
            Task.Run(
                async () =>
                {
                    try
                    {
                        await this.readerToJsBridge.ApplyAnnotationSettings(this.showOwnAnnotations, this.showClassmateAnnotations, this.showTrainerAnnotations);
                    }
                    catch (Exception ex)
                    {
                        this.Logger.Error("An error occured in ChangeAnnotationVisibility", ex);
                        ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(ex);
                    }
                });
        }

        /// <summary>
        /// ChapterTitle indexes Chapters[ChapterNumber - 1]. An annotation with chapter 0, or a
        /// chapter beyond the count, throws, and the whole merge fails.
        /// </summary>
        private AnnotationJavaScriptDTO ConvertToAnnotationDto(Annotation annotation, AnnotationAuthorType authorType)
        {
            var annotationDto = new AnnotationJavaScriptDTO
            {
                Id = annotation.Id,
                AnnotationType = string.IsNullOrEmpty(annotation.Text) ? "highlight" : "note",
                AuthorType = (int)authorType,
                AuthorTypeClassName = authorType == AnnotationAuthorType.Trainer ? "teacher" : authorType == AnnotationAuthorType.Own ? "own" : "class",
                FirstName = annotation.AuthorFirstName,
                LastName = annotation.AuthorLastName,
                ChapterNumber = annotation.ChapterNumber,
                ChapterTitle = this.BookOpeningResult.Book.Chapters[annotation.ChapterNumber - 1].Title,
                Created = annotation.Created,
                EndId = annotation.EndId,
                NoteIsCreatedByMe = authorType == AnnotationAuthorType.Own,
                MarkedText = annotation.MarkedText,
                MarkedTextTruncated = this.AnnotationMarkedTextTruncated(annotation.MarkedText),
                LocalizedRightsNote = string.Empty,
                LocalizedPositionText = string.Format("{0} ({1} | {2})", "LocalizedPositionText", annotation.ChapterNumber, annotation.StartId.LocationPart),
                Modified = annotation.Modified,
                Rights = annotation.Rights,
                StartId = annotation.StartId,
                Text = annotation.Text,
                BookVersion = annotation.BookVersion
            };
            return annotationDto;
        }

        /// <summary>
        /// An author type that does not parse is ignored, and AnnotationHasBeenClicked stays
        /// unchanged. Classmate and Trainer get their own events, and any other parsed value goes
        /// to the own-annotation event.
        /// </summary>
        private void HandleAnnotationClicked(string annotationId, string authorType)
        {
            AnnotationAuthorType authorTypeEnum;
            if (!Enum.TryParse(authorType, out authorTypeEnum))
            {
                return;
            }

            this.AnnotationHasBeenClicked = true;

            switch (authorTypeEnum)
            {
                case AnnotationAuthorType.Classmate:
                    this.OnClassmateAnnotationClicked(annotationId);
                    break;
                case AnnotationAuthorType.Trainer:
                    this.OnTeacherAnnotationClicked(annotationId);
                    break;
                default:
                    this.OnOwnAnnotationClicked(annotationId);
                    break;
            }
        }

        /// <summary>
        /// Forwards the book id, version and image name from the page unchanged to OnShowImage.
        /// </summary>
        private void HandleBookImageClicked(string bookId, string clickedBookVersion, string imageName)
        {
            if (this.OnShowImage != null)
            {
                this.OnShowImage(bookId, clickedBookVersion, imageName);
            }
        }

        /// removed the deleted annotations from the various annotation lists and updates the ListView
        private async Task HandleDeletedAnnotations(IEnumerable<Annotation> deletedAnnotations)
        {
            // Except uses the default equality comparer of Annotation and returns only distinct
            // elements. The page is then asked to remove the same annotations by their ids.
            this.trainerAnnotations = this.trainerAnnotations.Except(deletedAnnotations).ToList();
            this.classmateAnnotations = this.classmateAnnotations.Except(deletedAnnotations).ToList();
            this.ownAnnotations = this.ownAnnotations.Except(deletedAnnotations).ToList();

            await this.readerToJsBridge.DeleteAnnotationsAsync(deletedAnnotations.Select(x => x.Id));
        }

        private void HandleDeletedBookmarks(IEnumerable<Bookmark> deletedBookmarks)
        {
            // The list is replaced by a new one. OnBookmarksDeleted is raised on every call, even
            // when nothing was removed.
            this.bookmarks = this.bookmarks.Except(deletedBookmarks).ToList();
            this.OnBookmarksDeleted();
        }

        /// <summary>
        /// Logs the error, reports it, and shows the message as a toast. It then clears the
        /// last-seen flag and navigates to the bookshelf, so every caller that lands here closes
        /// the reader.
        /// </summary>
        public void HandleFatalError(string message, Exception ex)
        {
            this.Logger.Error(message, ex);
            this.CrashReportManager.SendException(ex);

            this.InformationDialog.ShowToast(message, 3000);

            CurrentlyReadingHelper.SetLastSeenOnReader(this.SettingsStore, GenericStore.Singleton.GetValueType<string>("username", string.Empty), false);
            this.NavigateToView(GalnevoViews.Bookshelf, null, true, true);
        }

        /// replaces the modified annotations in the various annotation lists and leave the UserContent die to low/save memory
        private void HandleModifiedAnnotations(IEnumerable<Annotation> modifiedAnnotations)
        {
            // An annotation is matched by Id in each of the three lists and replaced in every list
            // that holds it. An id found in none of them is ignored.
            foreach (Annotation annotation in modifiedAnnotations)
            {
                int indexTeacher = this.trainerAnnotations.FindIndex(item => item.Id == annotation.Id);
                if (indexTeacher > -1)
                {
                    this.trainerAnnotations[indexTeacher] = annotation;
                }

                int indexOwn = this.ownAnnotations.FindIndex(item => item.Id == annotation.Id);
                if (indexOwn > -1)
                {
                    this.ownAnnotations[indexOwn] = annotation;
                }

                int indexClassmate = this.classmateAnnotations.FindIndex(item => item.Id == annotation.Id);
                if (indexClassmate > -1)
                {
                    this.classmateAnnotations[indexClassmate] = annotation;
                }
            }
        }

        /// adds the new Bookmarks to given list and raises the OnNewBookmarks event
        private void HandleNewBookmarks(IEnumerable<Bookmark> newBookmarks)
        {
            // An empty batch skips the sort and raises no event.
            if (newBookmarks.Any())
            {
                this.bookmarks.AddRange(newBookmarks);
                this.SortBookmarks();
                this.OnNewBookmarks();
            }
        }

        private void HandleNewClassmateAnnotations(IEnumerable<Annotation> newClassmateAnnotations)
        {
            // The batch is appended as given. The merged view is rebuilt afterwards by
            // TriggerAnnotationsMerge in RetrieveUserContentUpdate.
            this.classmateAnnotations.AddRange(newClassmateAnnotations);
        }

        private void HandleNewReadingUserAnnotations(IEnumerable<Annotation> newReadingUserAnnotations)
        {
            // Own annotations added through the add methods arrive here by way of the diff.
            this.ownAnnotations.AddRange(newReadingUserAnnotations);
        }

        private void HandleNewTrainerUserAnnotations(IEnumerable<Annotation> newTrainerUserAnnotations)
        {
            // Trainer annotations are kept apart so the trainer filter can show or hide them as a
            // group.
            this.trainerAnnotations.AddRange(newTrainerUserAnnotations);
        }

        private void HandleOpenUrlInWebView(string url)
        {
            // mailto links only raise OnOpenMailClient. Every other URL raises OnOpenExternalLink
            // and also opens the in-app web view. new Uri there needs an absolute URL string.
            if (url.StartsWith("mailto:"))
            {
                this.OnOpenMailClient(url);
            }
            else
            {
                this.OnOpenExternalLink(url);

                var webViewNavArgs = new WebViewArguments(this.LocalizationProvider.GetLocalizedTextByName("AppReaderPage_ExternalLink_Text"), new Uri(url));
                this.NavigateToView(GalnevoViews.WebView, webViewNavArgs, false, false);
            }
        }

        private void HandlePositionChanged(int position, BravitorId? topMostElementId, string topMostAnnotationId)
        {
            // Location and the topmost annotation id are always updated. The top element is kept
            // when none is reported.
            this.ReadingPosition = position;
            var userContext = this.userContextFactory();
            userContext.ReadingPosition.Location = position;
            userContext.ReadingPosition.TopmostAnotationId = topMostAnnotationId;
            if (topMostElementId.HasValue)
            {
                userContext.ReadingPosition.TopMostElementId = topMostElementId;
            }

            // The per-book settings are saved on every position change and are not awaited, so
            // OnCurrentPositionChanged fires at once.
            this.ActionTrigger.FireAndForget(() => ServiceLocator.Container.GetInstance<IBookUserSettingsService>().SaveBookUserSettingsAsync(), "Saving reading position");
            this.OnCurrentPositionChanged();
        }

        /// <summary>
        /// Runs after every LoadHtml. Fonts are applied, then polling starts, then the filter flags
        /// go to the page, annotations are published, additional content loads and search hits are
        /// marked again. Pending jumps follow, in order: sub chapter, element, then position. Each
        /// is cleared after use so it applies once.
        /// </summary>
        private async void HandleReaderToJsBridgeJavaScriptBridgeInitialized()
        {
            try
            {
                await this.readerToJsBridge.ApplyDisplaySettings(this.LocalUserSettings.SelectedFontFamily, this.LocalUserSettings.SelectedFontSize);

                this.StartRecieveUserContentTimer();
                await this.readerToJsBridge.ApplyAnnotationSettings(this.ShowOwnAnnotations, this.ShowClassmateAnnotations, this.ShowTrainerAnnotations);

                // set default font size if not set yet
                if (this.LocalUserSettings.SelectedFontSize == default(FontSize))
                {
                    this.LocalUserSettings.SelectedFontSize = FontSize.Medium;
                }

                if (this.initialized)
                {
                    await this.PublishAnnotationsAsync();
                }

                await this.LoadAdditionalContent();
                if (this.LastContentSearchResult != null)
                {
                    await this.HighlightSearchResultsAsync(this.LastContentSearchResult);
                }

                if (!string.IsNullOrEmpty(this.SubChapterToJumpTo))
                {
                    await this.readerToJsBridge.NavigateToChapterInternalLinkAsync(this.SubChapterToJumpTo);
                    this.SubChapterToJumpTo = null;
                }

                if (!string.IsNullOrEmpty(this.BravitorIdToJumpTo))
                {
                    await this.readerToJsBridge.NavigateToElementByIdAsync(this.BravitorIdToJumpTo);
                    this.BravitorIdToJumpTo = null;
                }

                if (!string.IsNullOrEmpty(this.PositionToJumpTo))
                {
                    await this.readerToJsBridge.ScrollToPosition(this.PositionToJumpTo);
                    this.PositionToJumpTo = null;
                }

                this.waitDialog.HideWait();
            }
            catch (Exception ex)
            {
                this.waitDialog.HideWait();
                this.Logger.Error("An error occured in HandleJavaScriptBridgeInitialized", ex);
                ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(ex);
            }
        }

        private async void HandleReaderToJsBridgeNavigateToChapter(string chapterAsString, string bravitorId)
        {
            // int.Parse throws on a chapter string that is not a number. This handler is async
            // void, so nothing here catches that.
            await this.LoadChapter(int.Parse(chapterAsString));
            // The id is a string, so this calls the GoTo(string) selector overload, not the
            // BravitorId one.
            await this.GoTo(bravitorId);
        }

        private async Task LoadAdditionalContent()
        {
            // Additional files are fetched again after each chapter load, and the list replaces
            // the previous one.
            this.AdditionalFiles = await this.additionalContentProvider.GetAdditionalContentAsync();
            this.OnAdditionalFilesAreReady(this.AdditionalFiles);
        }

        private async Task PrepareBookAsync()
        {
            // Writes the backing fields directly, so the filter setters' persisting, page calls
            // and merges do not run here.
            this.LocalUserSettings = await this.localUserSettingsService.LoadSettingsOrDefaultAsync();
            this.showOwnAnnotations = this.LocalUserSettings.IsAnnotationsFilterOwnSelected;
            this.showClassmateAnnotations = this.LocalUserSettings.IsAnnotationsFilterClassmatesSelected;
            this.showTrainerAnnotations = this.LocalUserSettings.IsAnnotationsFilterTrainerSelected;
        }

        private void LogError(Exception ex)
        {
            this.Logger.Error("An error while user content update occured.", ex);
        }

        private bool CheckForRealChanges(UserContentDiff diff)
        {
            // A diff counts as real when it has any annotation change or any bookmark change.
            // Otherwise the poll leaves the lists and the page untouched.
            return this.ContainsAnnotationDiffs(diff) || this.ContainsBookmarkDiffs(diff);
        }

        private bool ContainsAnnotationDiffs(UserContentDiff diff)
        {
            if (diff.DeletedAnnotations.Any())
            {
                return true;
            }

            if (diff.ModifiedAnnotations.Any())
            {
                return true;
            }

            return this.ContainsNewAnnotationDiffs(diff);
        }

        private bool ContainsNewAnnotationDiffs(UserContentDiff diff)
        {
            if (diff.NewClassmateAnnotations.Any())
            {
                return true;
            }

            if (diff.NewReadingUserAnnotations.Any())
            {
                return true;
            }

            if (diff.NewTrainerUserAnnotations.Any())
            {
                return true;
            }

            return false;
        }

        private bool ContainsBookmarkDiffs(UserContentDiff diff)
        {
            if (diff.NewBookmarks.Any())
            {
                return true;
            }

            // The count of deleted bookmarks is compared with the count from the last applied
            // diff. For example, 2 then 2 is not a change, while 2 then 3 is.
            if (diff.DeletedBookmarks.Count() != this.oldBookmarksDeletedCount)
            {
                return true;
            }

            return false;
        }

        private Task RetrieveUserContentUpdate()
        {
            // The work runs on the thread pool while holding the mutex. Exceptions are logged and
            // reported but not rethrown, so the add, update and delete methods that await this
            // complete normally even when the update fails.
            return Task.Run(
                async () =>
                    {
                        try
                        {
                            using (await this.userContentMutex.LockAsync())
                            {
                                var diff = this.userContentManager.GetUserContentUpdate();
                                if (this.CheckForRealChanges(diff))
                                {
                                    this.Logger.Debug("UserContentChanged: YES");

                                    // Recorded before the handlers run, so the next poll compares
                                    // against this diff.
                                    this.oldBookmarksDeletedCount = diff.DeletedBookmarks.Count();
                                    // Deletions are applied before modifications and additions,
                                    // and the rebuilt merged list is published before the lock is
                                    // released.
                                    await this.HandleDeletedAnnotations(diff.DeletedAnnotations);
                                    this.HandleDeletedBookmarks(diff.DeletedBookmarks);
                                    this.HandleModifiedAnnotations(diff.ModifiedAnnotations);
                                    this.HandleNewBookmarks(diff.NewBookmarks);
                                    this.HandleNewClassmateAnnotations(diff.NewClassmateAnnotations);
                                    this.HandleNewReadingUserAnnotations(diff.NewReadingUserAnnotations);
                                    this.HandleNewTrainerUserAnnotations(diff.NewTrainerUserAnnotations);

                                    this.TriggerAnnotationsMerge(false);
                                    await this.PublishAnnotationsAsync();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            this.Logger.Error("RetrieveUserContentUpdate Error", ex);
                            ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(ex);
                        }
                    });
        }

        // sorts annotations ascending after chapterNumber and then after startId
        private void SortAnnotations()
        {
            // Sorts by chapter number, then by the sortable form of the start location, so the
            // annotations appear in reading order.
            this.mergedAnnotations = this.mergedAnnotations.OrderBy(x => x.ChapterNumber).ThenBy(
                x => x.StartId.LocationPartAsSortableString).ToList();
        }

        // sorts bookmarks ascending after chapterNumber and then after startId
        private void SortBookmarks()
        {
            // The same ordering as the annotations. A new sorted list replaces the field.
            this.bookmarks = this.bookmarks.OrderBy(x => x.ChapterNumber).ThenBy(x => x.StartId.LocationPartAsSortableString).ToList();
        }

        #region private_fields

        /// <summary>
        /// -1 until ProcessBookOpeningResult copies the chapter count of the opened book.
        /// </summary>
        private int bookChapterCount = -1;

        /// <summary>
        /// Starts as an already completed task, so awaiting it before any book is set returns at
        /// once.
        /// </summary>
        private Task prepareBookTask = Task.FromResult(0);

        /// <summary>
        /// -1 until a book is processed. LoadChapter reads it when it builds the base URL.
        /// </summary>
        private short bookVersion = -1;

        // List of bookmarks
        private List<Bookmark> bookmarks = new List<Bookmark>();

        /// List of classmate annotations.
        private List<Annotation> classmateAnnotations = new List<Annotation>();

        /// List of merged annotations of classMate, ownAnnotation and trainerAnnotation.
        private List<AnnotationJavaScriptDTO> mergedAnnotations = new List<AnnotationJavaScriptDTO>();

        /// List of my own annotations.
        private List<Annotation> ownAnnotations = new List<Annotation>();

        /// <summary>
        /// All three filters default to true until PrepareBookAsync overwrites them from
        /// LocalUserSettings.
        /// </summary>
        private bool showClassmateAnnotations = true;

        private bool showOwnAnnotations = true;

        private bool showTrainerAnnotations = true;

        /// List of trainer annotations.
        private List<Annotation> trainerAnnotations = new List<Annotation>();

        #endregion private_fields

    }
}
