/*
 * Builds on the logging-in client so that each call also carries the stored authentication token
 * in a header named by the configuration. The token is read from the shared
 * IWebServiceAuthenticationStorage, which the base class refills from Standard-server responses,
 * so a token received on one call is sent on the next. If no token is stored, the call fails with
 * AuthorizedServiceCallWithoutTokenException before the auth header is added.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Localization;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Tenants;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;
using Zenrizo.BRAVITOR.Common.Core.Infrastructure;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal
{
    internal class LoggedInHttpJsonApiClient : LoggingInHttpJsonApiClient, ILoggedInServiceClient
    {
        private readonly IConfigurationProvider configurationProvider;
        private readonly IWebServiceAuthenticationStorage webServiceAuthenticationStorage;
        private readonly ILogger logger;

        /// <summary>
        /// Keeps its own references to the storage and the configuration because
        /// LoggingInHttpJsonApiClient holds its copies in private fields.
        /// </summary>
        public LoggedInHttpJsonApiClient(IJsonConverter jsonConverter,
                                         IWebServiceAuthenticationStorage webServiceAuthenticationStorage, 
                                         IServerConnectionStateManager serverConnectionStateManager,
                                         ApplicationInformation applicationInformation, 
                                         IConfigurationProvider configurationProvider, ILogger logger,
                                         ICurrentLanguageProvider currentLanguageProvider, 
                                         IHttpClientFactory httpClientFactory, ITenantProvider tenantProvider)
            : base(jsonConverter, webServiceAuthenticationStorage, serverConnectionStateManager, applicationInformation, configurationProvider, logger, currentLanguageProvider, httpClientFactory,
                   tenantProvider)
        {
            this.webServiceAuthenticationStorage = webServiceAuthenticationStorage;
            this.configurationProvider = configurationProvider;
            this.logger = logger;
        }

        protected override void AddHttpRequestHeaders(HttpClient httpClient, string url)
        {
            // The base headers are added first, so they are already on the client even when the
            // token check below throws.
            base.AddHttpRequestHeaders(httpClient, url);

            // A null, empty or whitespace-only token counts as missing, and the exception message
            // includes the URL of the failed call.
            if (string.IsNullOrWhiteSpace(webServiceAuthenticationStorage.CurrentToken))
            {
                throw new AuthorizedServiceCallWithoutTokenException("Authentication Token is empty when calling Logged-In method on server. Url: " + url);
            }

            WebServiceConfiguration webServiceConfiguration = configurationProvider.GetWebServiceConfiguration();
            // TryAddWithoutValidation skips format checks on the value. A false result only logs a
            // warning, so the method returns normally without the auth header.
            if(
                !httpClient.DefaultRequestHeaders.TryAddWithoutValidation(
                    webServiceConfiguration.AuthHeaderName, webServiceAuthenticationStorage.CurrentToken))
            {
                logger.WarnFormat("Adding the authentication header {0} was not successful.", webServiceConfiguration.AuthHeaderName);
            }
        }
    }
}
