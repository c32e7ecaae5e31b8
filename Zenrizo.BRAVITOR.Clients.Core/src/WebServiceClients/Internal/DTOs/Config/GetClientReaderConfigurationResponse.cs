namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Config
{
    /// <summary>
    /// Reader configuration from the server. The units differ by name: most job intervals are in
    /// seconds, CheckConfigurationJobIntervalMinutes is in minutes and
    /// JobExecutionRetryIntervalMilliSeconds is in milliseconds. For example, a sync interval of
    /// 300 means five minutes. OnlineSessionCheckIntervalSeconds only works as a multiple of 2. The
    /// properties whose names end in UrlPattern are templates that still contain placeholders to
    /// fill in. They are not usable links. The fallback URLs in the integration-test region must be
    /// ignored by the web service client. A null MaxAllowedSearchResults means the server sent no
    /// limit. The error thresholds work together: MaxServerAPIErrorsInInterval errors within
    /// ServerAPIErrorIntervalInSeconds, counted separately for each API, and measuring starts after
    /// MaxServerAPIErrorLogCount.
    /// </summary>
    internal class GetClientReaderConfigurationResponse
    {
        /// <summary>
        /// The authorization header name.
        /// </summary>
        public string AuthHeaderName { get; set; }
      
        /// <summary>
        /// The URL of the web service for activated devices.
        /// </summary>
        public string ActivatedDevicesServiceUrl { get; set; }

        /// <summary>
        /// The URL of the web service for annotations.
        /// </summary>
        public string AnnotationsServiceUrl { get; set; }

        /// <summary>
        /// The URL of the web service to retrieve book licenses.
        /// </summary>
        public string BookLicensesServiceUrl { get; set; }

        /// <summary>
        /// The URL of the web service for book user settings.
        /// </summary>
        public string BookUserSettingsServiceUrl { get; set; }

        /// <summary>
        /// The URL of the web service for bookmarks.
        /// </summary>
        public string BookmarksServiceUrl { get; set; }

        /// <summary>
        /// The login or authentication service URL.
        /// Used for log in with username and password.
        /// </summary>
        public string LoginServiceUrl { get; set; }

        /// <summary>
        /// The URL of the web service to retrieve additional content.
        /// </summary>
        public string AdditionalContentUrl { get; set; }

        /// <summary>
        /// The URI of the web service for the server's online state.
        /// </summary>
        public string OnlineStateServiceUrl { get; set; }

        /// <summary>
        /// The URL for the web service for user profiles.
        /// </summary>
        public string UserProfilesServiceUrl { get; set; }
        
        /// <summary>
        /// The URL for the web service for user sessions.
        /// </summary>
        public string UserSessionsServiceUrl { get; set; }

        /// <summary>
        /// The address of the tenant style service
        /// </summary>
        public string TenantStyleServiceUrl { get; set; }

        /// <summary>
        /// The address of the news service
        /// </summary>
        public string NewsServiceUrl { get; set; }

        /// <summary>
        /// The pattern of data privacy statement URL.
        /// </summary>
        public string PrivacyStatementUrlPattern { get; set; }

        /// <summary>
        /// The interval in seconds in which the job for saving user content is executed.
        /// </summary>
        public int SaveUserContentJobIntervalSeconds { get; set; }
        
        /// <summary>
        /// The interval in seconds in which the job to sync the user content with the server is executed.
        /// </summary>
        public int SyncUserContentWithServerJobIntervalSeconds { get; set; }
       
        /// <summary>
        /// The interval in seconds in which the job to check the internet connection state is executed.
        /// </summary>
        public int CheckInternetConnectionStateJobIntervalSeconds { get; set; }

        /// <summary>
        /// The interval in seconds in which the job to open the session with the server is executed.
        /// </summary>
        public int OpenSessionWithServerIntervalSeconds { get; set; }

        /// <summary>
        /// The interval in seconds in which the admonitions dependent on user content are updated.
        /// </summary>
        public int UserContentUiUpdateIntervalSeconds { get; set; }

        /// <summary>
        /// The interval in seconds between checks of the online state of the Reader
        /// IMPORTANT: Currently only works as a multiple of 2 second!
        /// </summary>
        public int OnlineSessionCheckIntervalSeconds { get; set; }

        /// <summary>
        /// The interval for checks of the configuration for Reader updates
        /// </summary>
        public int CheckConfigurationJobIntervalMinutes { get; set; }

        /// <summary>
        /// The interval in milliseconds in which a failed job should be retried.
        /// </summary>
        public int JobExecutionRetryIntervalMilliSeconds { get; set; }

        /// <summary>
        /// The maximum amount of retries for a job.
        /// </summary>
        public int JobExecutionMaxRetryCount { get; set; }

        /// <summary>
        /// The interval in seconds in which the job to update the user's book licenses is executed.
        /// </summary>
        public int UpdateLicensesJobIntervalSeconds { get; set; }

        /// <summary>
        /// The interval in seconds in which the job to update the user's activated devices is executed.
        /// </summary>
        public int UpdateActivatedDevicesJobIntervalSeconds { get; set; }

        /// <summary>
        /// The interval in seconds in which the job to update the user's profile is executed.
        /// </summary>
        public int UpdateUserProfileJobIntervalSeconds { get; set; }

        /// <summary>
        /// The interval in seconds in which theconfig job to update the user's additional content is executed.
        /// </summary>
        public int UpdateAdditionalContentJobIntervalSeconds { get; set; }

        /// <summary>
        /// The interval in seconds in which the job to update the notifications is executed.
        /// </summary>
        public int UpdateNotificationsJobIntervalSeconds { get; set; }

        /// <summary>
        /// The interval in seconds in which the job to update the user's bookshelf is executed.
        /// </summary>
        public int UpdateUserBookshelfJobIntervalSeconds { get; set; }

        /// <summary>
        /// The address of the registration page
        /// Independent of book for now
        /// </summary>
        public string RegistrationUrlPattern { get; set; }

        /// <summary>
        /// The address of the forgot password page
        /// Independent of book for now
        /// </summary>
        public string ForgotPasswordUrlPattern { get; set; }

        /// <summary>
        /// The address of the Contact page
        /// Independent of book for now
        /// </summary>
        public string ContactUrlPattern { get; set; }

        /// <summary>
        /// The address of the Faq page
        /// Independent of book for now
        /// </summary>
        public string FaqUrlPattern { get; set; }

        /// <summary>
        /// The address of the book downloads page for a book with placeholders
        /// </summary>
        public string BookDownloadUrlPattern { get; set; }

        /// <summary>
        /// The address of the NewsPage
        /// independent of book for now
        /// </summary>
        public string NewsUrlPattern { get; set; }

        /// <summary>
        /// The adress of the reading settings page.
        /// </summary>
        public string ReadingSettingsUrl { get; set; }

        /// <summary>
        /// A threshold for the maximum amount of errors we receive for an server API in a certain time interval.
        /// </summary>
        public int MaxServerAPIErrorsInInterval { get; set; }

        /// <summary>
        /// The time interval in seconds in which max.
        /// MaxServerAPIErrorsInInterval occurred.
        /// Measured separately for every server API and the whole reader.
        /// </summary>
        public int ServerAPIErrorIntervalInSeconds { get; set; }

        /// <summary>
        /// The maximum number of errors logged till the measurement of
        /// MaxServerAPIErrorsInInterval starts.
        /// </summary>
        public int MaxServerAPIErrorLogCount { get; set; }

        /// <summary>
        /// A Key for a key value pair to distinguish highlighted elements.
        /// </summary>
        public string MarkedUpKey { get; set; }

        #region Integration tests Configurations
        //IMPORTANT: Must be ignored by the WebServiceClient

        /// <summary>
        /// The fallback licenses service URL used in integration tests
        /// </summary>
        public string FallbackBookLicensesUrl { get; set; }

        /// <summary>
        /// The fallback login service URL used in integration tests
        /// </summary>
        public string FallbackLoginUrl { get; set; }

        /// <summary>
        /// The fallback online state service URL used in integration tests
        /// </summary>
        public string FallbackOnlineStateUrl { get; set; }
        #endregion

        #region Okapi Services

        /// <summary>
        /// The web service URL for notifications
        /// </summary>
        public string NotificationsServiceUrl { get; set; }

        /// <summary>
        /// The web service URL for the bookshelf
        /// </summary>
        public string BookshelfServiceUrl { get; set; }

        #endregion

        /// <summary>
        /// Name of the tenant header.
        /// </summary>
        public string TenantHeaderName { get; set; }

        /// <summary>
        /// The maximum number of allowed search results.
        /// </summary>
        public int? MaxAllowedSearchResults { get; set; }

        /// <summary>
        /// The minimum allowed length for a search query.
        /// </summary>
        public int MinimumAllowedQueryLength { get; set; }

        /// <summary>
        /// A flag indicating whether the word based algorithm can be used.
        /// </summary>
        public bool AllowUsingWordBasedAlgorithm { get; set; }

        /// <summary>
        /// A flag indicating whether changing the current tenant at runtime is allowed.
        /// </summary>
        public bool AllowTenantSwitching { get; set; }

        /// <summary>
        /// The minimum allowed queryLength to activate the exact match based
        /// algorithm which is used to replace the basic string matching algorithm
        /// </summary>
        public int MinimumAllowedQueryLengthForExactMatchBasedAlgorithm { get; set; }

        /// <summary>
        /// The maximum number of characters contained in the abbreviated text shown for a search result.
        /// </summary>
        public int MaxPreviewTextCharacters { get; set; }

        /// <summary>
        /// The maximum number of words before a text match that are shown in the preview.
        /// </summary>
        public int WordsBeforeHit { get; set; }

        /// <summary>
        /// The address of the bookshelf page.
        /// </summary>
        public string FallbackBookShelfUrl { get; set; }
    }
}
