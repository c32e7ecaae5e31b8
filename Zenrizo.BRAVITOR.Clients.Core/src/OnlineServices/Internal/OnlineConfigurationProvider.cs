/*
 * Loads the client configuration in two steps and returns it as one grouped object. It first asks
 * a discovery URL which configuration service to use. It then fetches the configuration from that
 * service, optionally for a tenant. Finally it copies the flat response into a ConfigurationData
 * made of six groups. A missing response at either step gives null, while a discovery error or a
 * missing configuration URL raises NoServiceForThisClientException.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Config;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal
{
    /// <summary>
    /// Contains logic for obtaining configuration from the WebService.
    /// </summary>
    internal class OnlineConfigurationProvider : IOnlineConfigurationProvider
    {
        /// <summary>
        /// Both web calls go through this plain IServiceClient, not the ILoggedInServiceClient that
        /// the book user settings provider uses, so this class needs no login state.
        /// </summary>
        private readonly IServiceClient serviceClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineConfigurationProvider"/> class.
        /// </summary>
        /// <param name="serviceClient">The <see cref="IServiceClient"/> instance to use for web service calls.</param>
        public OnlineConfigurationProvider(IServiceClient serviceClient)
        {
            this.serviceClient = serviceClient;
        }

        /// <summary>
        /// Gets the client configuration from the web service.
        /// </summary>
        /// <param name="discoveryServiceUrl">The url of the discovery service.</param>
        /// <param name="tenantId">The optional tenant identifier.</param>
        /// <returns>
        /// A <see cref="Task{T}"/> that represents the asynchronous operation. The value of the <see cref="Task{T}.Result"/> parameter contains an <see cref="ConfigurationData"/> that was obtained from the service.
        /// </returns>
        public async Task<ConfigurationData> GetConfigurationAsync(string discoveryServiceUrl, string tenantId = null)
        {
            // The discovery call sends only the URL and no request object.
            var discoveryResponse = await this.serviceClient.TryGetAsync<DiscoveryResponse>(discoveryServiceUrl).ConfigureAwait(false);

            // When TryGetAsync yields no discovery response, the caller gets null rather than an
            // exception. Callers of GetConfigurationAsync must therefore handle a null result.
            if (discoveryResponse == null)
                return null;

            // A non-blank error message is checked before the configuration URL. It wins even if
            // the response also carries a URL.
            if (!string.IsNullOrWhiteSpace(discoveryResponse.ErrorMessage))
            {
                // The server's message is passed on unchanged as the exception message.
                throw new NoServiceForThisClientException(discoveryResponse.ErrorMessage);
            }

            // Null, empty and whitespace-only URLs are all treated as missing.
            if (string.IsNullOrWhiteSpace(discoveryResponse.ConfigurationServiceUrl))
            {
                // This is the same exception type as the error case, but with an empty message.
                // Callers cannot tell the two causes apart by type, only by the message.
                throw new NoServiceForThisClientException(string.Empty);
            }

            // Only null is tested, so a tenantId of whitespace still builds a request carrying
            // that value. For example, passing null sends no request object, while passing "abc"
            // sends TenantId "abc".
            var request = tenantId == null ? null : new GetClientReaderConfigurationRequest { TenantId = tenantId};
            // The second call goes to the URL named by discovery, not to discoveryServiceUrl.
            var configurationResponse = await this.serviceClient.TryGetAsync<GetClientReaderConfigurationResponse>(discoveryResponse.ConfigurationServiceUrl, request).ConfigureAwait(false);

            // As with discovery, an empty result from TryGetAsync becomes null instead of an
            // error.
            if (configurationResponse == null)
                return null;

            // A non-null response is always mapped. None of its fields are checked before mapping.
            return this.MapResponseToConfigurationData(configurationResponse);
        }

        /// <summary>
        /// Copies each response field one to one into the grouped models, with no validation,
        /// defaults or unit conversion. A zero interval or a null URL is kept as it is. Several
        /// names change on the way. For example, BookUserSettingsServiceUrl becomes
        /// BookUserSettingsUrl, which OnlineBookUserSettingsProvider reads through
        /// GetWebServiceConfiguration. Renaming a response property needs the matching line here
        /// changed.
        /// </summary>
        private ConfigurationData MapResponseToConfigurationData(GetClientReaderConfigurationResponse response)
        {
            // The groups are WebServiceConfiguration (service and fallback URLs and header names),
            // TimerConfiguration (job intervals and retry settings), OnlineReaderUrlConfiguration
            // (URL patterns), LoggingConfiguration, SearchConfiguration and
            // FeatureToggleConfiguration. Each is built fresh on every call.
            return new ConfigurationData
            {
                WebServiceConfiguration = new Models.Application.WebServiceConfiguration
                {
                    ActivatedDevicesUrl = response.ActivatedDevicesServiceUrl,
                    AnnotationsUrl = response.AnnotationsServiceUrl,
                    AuthHeaderName = response.AuthHeaderName,
                    BookLicensesUrl = response.BookLicensesServiceUrl,
                    BookUserSettingsUrl = response.BookUserSettingsServiceUrl,
                    BookmarksUrl = response.BookmarksServiceUrl,
                    AdditionalContentUrl = response.AdditionalContentUrl,
                    OnlineStateUrl = response.OnlineStateServiceUrl,
                    LoginUrl = response.LoginServiceUrl,
                    UserProfilesUrl = response.UserProfilesServiceUrl,
                    UserSessionsUrl = response.UserSessionsServiceUrl,
                    ReadingSettingsUrl = response.ReadingSettingsUrl,
                    NewsUrl = response.NewsServiceUrl,
                    NotificationsServiceUrl = response.NotificationsServiceUrl,
                    FallbackBookLicensesUrl = response.FallbackBookLicensesUrl,
                    FallbackLoginUrl = response.FallbackLoginUrl,
                    FallbackOnlineStateUrl = response.FallbackOnlineStateUrl,
                    FallbackBookShelfUrl = response.FallbackBookShelfUrl,
                    BookshelfServiceUrl = response.BookshelfServiceUrl,
                    TenantHeaderName = response.TenantHeaderName,
                    TenantStyleServiceUrl = response.TenantStyleServiceUrl
                },
                TimerConfiguration = new Models.Application.TimerConfiguration
                {
                    CheckInternetConnectionStateJobIntervalSeconds = response.CheckInternetConnectionStateJobIntervalSeconds,
                    OpenSessionWithServerIntervalSeconds = response.OpenSessionWithServerIntervalSeconds,
                    OnlineSessionCheckIntervalSeconds = response.OnlineSessionCheckIntervalSeconds,
                    SaveUserContentJobIntervalSeconds = response.SaveUserContentJobIntervalSeconds,
                    SyncUserContentWithServerJobIntervalSeconds = response.SyncUserContentWithServerJobIntervalSeconds,
                    UserContentUiUpdateIntervalSeconds = response.UserContentUiUpdateIntervalSeconds,
                    CheckConfigurationJobIntervalMinutes = response.CheckConfigurationJobIntervalMinutes,
                    JobExecutionMaxRetryCount = response.JobExecutionMaxRetryCount,
                    JobExecutionRetryIntervalMilliSeconds = response.JobExecutionRetryIntervalMilliSeconds,
                    UpdateLicensesJobIntervalSeconds = response.UpdateLicensesJobIntervalSeconds,
                    UpdateActivatedDevicesJobIntervalSeconds = response.UpdateActivatedDevicesJobIntervalSeconds,
                    UpdateAdditionalContentJobIntervalSeconds = response.UpdateAdditionalContentJobIntervalSeconds,
                    UpdateUserProfileJobIntervalSeconds = response.UpdateUserProfileJobIntervalSeconds,
                    UpdateNotificationsJobIntervalSeconds = response.UpdateNotificationsJobIntervalSeconds,
                    UpdateUserBookshelfJobIntervalSeconds = response.UpdateUserBookshelfJobIntervalSeconds
                },
                OnlineReaderUrlConfiguration = new Models.Application.OnlineReaderUrlConfiguration
                {
                    BookDownloadUrlPattern = response.BookDownloadUrlPattern,
                    FaqUrlPattern = response.FaqUrlPattern,
                    ForgotPasswordUrlPattern = response.ForgotPasswordUrlPattern,
                    RegistrationUrlPattern = response.RegistrationUrlPattern,
                    ContactUrlPattern = response.ContactUrlPattern,
                    NewsUrlPattern = response.NewsUrlPattern,
                    PrivacyStatementUrlPattern = response.PrivacyStatementUrlPattern
                },
                LoggingConfiguration = new Models.Application.LoggingConfiguration
                {
                    MarkedUpKey = response.MarkedUpKey
                },
                SearchConfiguration = new Models.Application.SearchConfiguration
                {
                    AllowUsingWordBasedAlgorithm = response.AllowUsingWordBasedAlgorithm,
                    MaxPreviewTextCharacters = response.MaxPreviewTextCharacters,
                    MaxAllowedSearchResults = response.MaxAllowedSearchResults,
                    MinimumAllowedQueryLength = response.MinimumAllowedQueryLength,
                    MinimumAllowedQueryLengthForExactMatchBasedAlgorithm = response.MinimumAllowedQueryLengthForExactMatchBasedAlgorithm,
                    WordsBeforeHit = response.WordsBeforeHit
                },
                FeatureToggleConfiguration = new Models.Application.FeatureToggleConfiguration
                {
                    AllowTenantSwitching = response.AllowTenantSwitching
                }
            };
        }
    }
}
