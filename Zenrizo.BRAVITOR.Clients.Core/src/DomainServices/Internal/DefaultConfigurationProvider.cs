/*
 * Builds the built-in ConfigurationData for the environment reported by the environment info
 * provider. The public method picks three base addresses per environment: the main API, the online
 * reader site and the fallback API. It passes them to a private builder, which appends fixed
 * resource names to form each endpoint and fills in fixed timer, search and feature values. The
 * builder also chooses a logging key by environment. Each call builds a new object, and the
 * environment is read twice, once here and once for the key.
 */
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
	internal class DefaultConfigurationProvider : IDefaultConfigurationProvider
	{
	    /// <summary>
	    /// The only dependency; it is queried in GetDefaultConfiguration and again in
	    /// GetDefaultMarkedUpKey.
	    /// </summary>
	    private readonly IEnvironmentInfoProvider environmentInfoProvider;

	    public DefaultConfigurationProvider(IEnvironmentInfoProvider environmentInfoProvider)
	    {
	        this.environmentInfoProvider = environmentInfoProvider;
	    }

	    /// <summary>
	    /// Maps the current environment to its three base addresses. Every base ends with a slash,
	    /// so the builder can append resource names without adding a separator.
	    /// </summary>
	    public ConfigurationData GetDefaultConfiguration()
		{
	        // Read once so that the switch decides on a single value.
	        var currentEnvironment = this.environmentInfoProvider.CurrentEnvironment;
	        switch (currentEnvironment)
	        {
                // DEV uses local addresses on separate ports for the API, the online reader and
                // the fallback API.
                case BravitorEnvironment.DEV:
                    return GetDefaultConfiguration(apiBaseUrl: "http://localhost:12346/v1/",
                                                   onlineReaderBaseUrl: "http://localhost:12345/",
                                                   fallbackBaseUrl: "http://localhost:49431/v1/");

                case BravitorEnvironment.INT:
                    return GetDefaultConfiguration(apiBaseUrl: "https://int-reader-api.bookportal.example/api/v1/",
                                                   onlineReaderBaseUrl: "https://int-web.bookportal.example/reader/",
                                                   fallbackBaseUrl: "https://int-fallback-api.bookportal.example/v1/");

                case BravitorEnvironment.UAT:
                    return GetDefaultConfiguration(apiBaseUrl: "https://uat-reader-api.bookportal.example/api/v1/",
                                       onlineReaderBaseUrl: "https://uat-web.bookportal.example/reader/",
                                       fallbackBaseUrl: "https://uat-fallback-api.bookportal.example/v1/");

                case BravitorEnvironment.DEMO:
                    return GetDefaultConfiguration(apiBaseUrl: "https://demo-reader-api.bookportal.example/api/v1/",
                                       onlineReaderBaseUrl: "https://demo.bookportal.example/reader/",
                                       fallbackBaseUrl: "https://int-fallback-api.bookportal.example/v1/");

                case BravitorEnvironment.PROD:
                    return GetDefaultConfiguration(apiBaseUrl: "https://reader-api.bookportal.example/api/v1/",
                                       onlineReaderBaseUrl: "https://web.bookportal.example/reader/",
                                       fallbackBaseUrl: "https://fallback-api.bookportal.example/v1/");
                // Reached for any enum value without a case above. A new environment value
                // therefore makes this method throw until a matching case is added.
                default:
			        throw new InvalidBuildConfigurationException("No valid conditional compilation symbol found");
	        }
		}

	    /// <summary>
	    /// Forms every endpoint by plain string concatenation, with no separator added. For
	    /// example, an apiBaseUrl ending in "/v1/" gives a BookmarksUrl ending in "/v1/Bookmarks".
	    /// The online reader entries are format patterns whose {0} placeholder is left for the
	    /// caller to fill: BookDownloadUrlPattern is the base followed by the placeholder alone,
	    /// and FaqUrlPattern is the base followed by "{0}/Faq". The fallback endpoints cover only
	    /// book licenses, login, online state and bookshelf.
	    /// </summary>
	    private ConfigurationData GetDefaultConfiguration(string apiBaseUrl, string onlineReaderBaseUrl, string fallbackBaseUrl)
	    {
	        // Only the web service and online reader sections depend on the arguments. The timer,
	        // search and feature values are the same for every environment, and the logging key
	        // depends only on the environment. The timer names carry their units.
	        // UpdateAdditionalContentJobIntervalSeconds of 3600 is one hour,
	        // UpdateNotificationsJobIntervalSeconds of 600 is ten minutes, and the configuration
	        // check runs every 30 minutes. The job retry interval alone is in milliseconds. The
	        // auth and tenant header names are fixed strings shared by all environments.
	        return new ConfigurationData
	                         {
	                             WebServiceConfiguration = new WebServiceConfiguration
	                                                           {
	                                                               ActivatedDevicesUrl = apiBaseUrl + "ActivatedDevices",
	                                                               AnnotationsUrl = apiBaseUrl + "Annotations",
	                                                               AuthHeaderName = "Authorization",
	                                                               BookLicensesUrl = apiBaseUrl + "BookLicenses",
	                                                               BookUserSettingsUrl = apiBaseUrl + "BookUserSettings",
	                                                               BookmarksUrl = apiBaseUrl + "Bookmarks",
	                                                               AdditionalContentUrl = apiBaseUrl + "AdditionalContent",
	                                                               OnlineStateUrl = apiBaseUrl + "OnlineState",
	                                                               LoginUrl = apiBaseUrl + "Login",
	                                                               UserProfilesUrl = apiBaseUrl + "UserProfiles",
	                                                               UserSessionsUrl = apiBaseUrl + "UserSessions",
	                                                               ReadingSettingsUrl = apiBaseUrl + "ReadingSettings",
	                                                               NewsUrl = apiBaseUrl + "News",
	                                                               NotificationsServiceUrl = apiBaseUrl + "Notifications",
	                                                               TenantStyleServiceUrl = apiBaseUrl + "TenantStyle",
	                                                               BookshelfServiceUrl = apiBaseUrl + "Bookshelf",
	                                                               FallbackBookLicensesUrl = fallbackBaseUrl + "BookLicenses",
	                                                               FallbackLoginUrl = fallbackBaseUrl + "Login",
	                                                               FallbackOnlineStateUrl = fallbackBaseUrl + "OnlineState",
	                                                               FallbackBookShelfUrl = fallbackBaseUrl + "BookShelf",
	                                                               TenantHeaderName = "TenantId"
	                                                           },

	                             TimerConfiguration = new TimerConfiguration
	                                                      {
	                                                          CheckInternetConnectionStateJobIntervalSeconds = 10,
	                                                          OpenSessionWithServerIntervalSeconds = 10,
	                                                          OnlineSessionCheckIntervalSeconds = 15,
	                                                          SaveUserContentJobIntervalSeconds = 15,
	                                                          SyncUserContentWithServerJobIntervalSeconds = 15,
	                                                          UserContentUiUpdateIntervalSeconds = 15,
	                                                          CheckConfigurationJobIntervalMinutes = 30,
	                                                          JobExecutionMaxRetryCount = 100,
	                                                          JobExecutionRetryIntervalMilliSeconds = 100,
	                                                          UpdateLicensesJobIntervalSeconds = 60,
	                                                          UpdateUserProfileJobIntervalSeconds = 60,
	                                                          UpdateActivatedDevicesJobIntervalSeconds = 60,
	                                                          UpdateAdditionalContentJobIntervalSeconds = 3600,
	                                                          UpdateNotificationsJobIntervalSeconds = 600,
	                                                          UpdateUserBookshelfJobIntervalSeconds = 60
	                                                      },

	                             OnlineReaderUrlConfiguration = new OnlineReaderUrlConfiguration
	                                                                {
	                                                                    BookDownloadUrlPattern = onlineReaderBaseUrl + "{0}",
	                                                                    FaqUrlPattern = onlineReaderBaseUrl + "{0}/Faq",
	                                                                    ForgotPasswordUrlPattern = onlineReaderBaseUrl + "{0}/Account/ForgottenPassword",
	                                                                    RegistrationUrlPattern = onlineReaderBaseUrl + "{0}/Account/Register",
	                                                                    ContactUrlPattern = onlineReaderBaseUrl + "{0}/Contact",
	                                                                    NewsUrlPattern = onlineReaderBaseUrl + "{0}/News/ExportNews",
	                                                                    PrivacyStatementUrlPattern = onlineReaderBaseUrl + "{0}/PrivacyStatement"
	                                                                },

	                             LoggingConfiguration =  new LoggingConfiguration
	                                                     {
	                                                         MarkedUpKey = GetDefaultMarkedUpKey()
	                                                     },

                                SearchConfiguration =  new SearchConfiguration
                                                       {
                                                           AllowUsingWordBasedAlgorithm = false,
                                                           MaxAllowedSearchResults = null,
                                                           MaxPreviewTextCharacters = 120,
                                                           MinimumAllowedQueryLength = 1,
                                                           MinimumAllowedQueryLengthForExactMatchBasedAlgorithm = 2,
                                                           WordsBeforeHit = 1
                                                       },

	                             FeatureToggleConfiguration = new FeatureToggleConfiguration
	                                                          {
                                                                  AllowTenantSwitching = false
	                                                          }
	                         };
	    }

	    /// <summary>
	    /// Returns one key for PROD and another for every other environment, including DEV, INT,
	    /// UAT and DEMO. It reads the provider again instead of taking the environment from the
	    /// caller, so both reads must agree for the key to match the addresses.
	    /// </summary>
	    private string GetDefaultMarkedUpKey()
	    {
	        if (this.environmentInfoProvider.CurrentEnvironment == BravitorEnvironment.PROD)
	        {
                return "<MARKEDUP_PROD_KEY>";
	        }

            return "<MARKEDUP_TEST_KEY>";
	    }
	}
}
