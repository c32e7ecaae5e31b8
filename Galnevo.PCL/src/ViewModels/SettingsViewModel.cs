/*
 * View model for a settings screen: clearing downloaded and cached books, switching crash
 * reporting on or off, and opening the privacy statement in a web view. The results of the first
 * two are published through OnClearCacheFinished and OnErrorReportingToggled, and navigation goes
 * through the base class's NavigateToView.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Galnevo.PCL.BaseMvvm;
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.Interfaces;
using Galnevo.PCL.Parameters;

namespace Galnevo.PCL.ViewModels
{
    public class SettingsViewModel : BaseViewModel
    {
        private readonly IBookCacheManager bookCacheManager;

        private readonly BookProvider bookProvider;
        private readonly IConfigurationProvider configurationProvider;

        private readonly CultureInfoResolver cultureInfoResolver;

        private readonly SettingsStore settingsStore;
        private readonly IXamarinLocalizationProvider xamarinLocalizationProvider;

        /// <summary>
        /// No-op defaults let both events be invoked without null checks.
        /// </summary>
        private Action _onClearCacheFinished = () => { };

        private Action<bool> _onErrorReportingToggled = enabled => { };

        public SettingsViewModel(BookProvider bookProvider, IXamarinLocalizationProvider xamarinLocalizationProvider,
                                 ICrashReportManager crashReportManager,
                                 IBookCacheManager bookCacheManager,
                                 IConfigurationProvider configurationProvider,
                                 CultureInfoResolver cultureInfoResolver, SettingsStore settingsStore)
        {
            this.bookProvider = bookProvider;
            this.xamarinLocalizationProvider = xamarinLocalizationProvider;
            CrashReportManager = crashReportManager;
            this.bookCacheManager = bookCacheManager;
            this.configurationProvider = configurationProvider;
            this.cultureInfoResolver = cultureInfoResolver;
            this.settingsStore = settingsStore;
        }

        public ICrashReportManager CrashReportManager { get; set; }

        public event Action OnClearCacheFinished
        {
            add { _onClearCacheFinished += value; }
            remove { _onClearCacheFinished -= value; }
        }

        public event Action<bool> OnErrorReportingToggled
        {
            add { _onErrorReportingToggled += value; }
            remove { _onErrorReportingToggled -= value; }
        }

        public void HandleClearCacheClick()
        {
            // Both lookups use the user name from GenericStore, which falls back to an empty
            // string when no name is stored.
            string onlineCurrentlyReadingId = CurrentlyReadingHelper.GetCurrentlyReadingBookId(settingsStore, GenericStore.Singleton.GetValueType("username", string.Empty));
            bool shouldLastSeenHaveBeenDeleted = CurrentlyReadingHelper.GetLastSeenOnReader(settingsStore, GenericStore.Singleton.GetValueType("username", string.Empty));
            // When the last-seen flag is true, the currently reading book id is passed as the
            // ignore argument; otherwise null is passed.
            bookProvider.RemoveAllBooks(shouldLastSeenHaveBeenDeleted ? onlineCurrentlyReadingId : null, false);
            // Runs on the thread pool after the downloads were removed, and passes the full
            // current cache book count to the delete call. OnClearCacheFinished is raised on that
            // pool thread, so UI handlers must marshal back themselves. The method itself returns
            // before the cache is cleared.
            Task.Run(async () =>
            {
                // delete from cache as well
                int cachedBooks = await bookCacheManager.GetCurrentBookCountAsync();
                await bookCacheManager.DeleteLastAccessedBooksFromCacheAsync(cachedBooks);
                _onClearCacheFinished();
            });
        }

        public void HandleErrorReportingToggleClick()
        {
            // The event carries the state read back after toggling, not an assumed inverse of the
            // old state.
            CrashReportManager.ToggleActivation();
            _onErrorReportingToggled(CrashReportManager.IsEnabled());
        }

        public void HandleLearnMoreClick()
        {
            // The culture name, for example "de-DE", fills the {0} placeholder of the configured
            // pattern. The Uri constructor throws UriFormatException if the result is not an
            // absolute URI.
            var privacyStatementUri = new Uri(string.Format(configurationProvider.GetOnlineReaderUrlConfiguration().PrivacyStatementUrlPattern, cultureInfoResolver.CurrentCultureInfo.Name));

            // The web view title is the localized text for the key
            // AppGeneralSettings_LearnMore_Text.
            var webViewArguments = new WebViewArguments
                (xamarinLocalizationProvider.GetLocalizedTextByName("AppGeneralSettings_LearnMore_Text"),
                privacyStatementUri);

            NavigateToView(GalnevoViews.WebView, webViewArguments);
        }
    }
}
