/*
 * Extends the JSON API client so that it captures an authentication token from server responses.
 * After the base class handles the status codes, a Standard-server response is searched for the
 * configured auth header. A single non-empty value then replaces the token in the shared
 * IWebServiceAuthenticationStorage. A malformed auth header raises HttpServiceRequestException. A
 * response without the header, and any fallback-server response, leaves the stored token
 * unchanged.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Localization;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Tenants;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;
using Zenrizo.BRAVITOR.Common.Core.Infrastructure;
using JetBrains.Annotations;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal
{
    /// <summary>
    /// Marks the class as created implicitly, for example by a dependency container, so that code
    /// analysis does not report it as unused.
    /// </summary>
    [UsedImplicitly]
    internal class LoggingInHttpJsonApiClient : HttpJsonApiClient, ILoggingInServiceClient
    {
        private readonly IConfigurationProvider configurationProvider;
        private readonly IWebServiceAuthenticationStorage webServiceAuthenticationStorage;

        /// <summary>
        /// The storage and the configuration are kept here and are not passed to the base
        /// constructor, which receives every other dependency.
        /// </summary>
        public LoggingInHttpJsonApiClient(IJsonConverter jsonConverter,
                                          IWebServiceAuthenticationStorage webServiceAuthenticationStorage,
                                          IServerConnectionStateManager serverConnectionStateManager,
                                          ApplicationInformation applicationInformation,
                                          IConfigurationProvider configurationProvider, ILogger logger,
                                          ICurrentLanguageProvider currentLanguageProvider,
                                          IHttpClientFactory httpClientFactory, ITenantProvider tenantProvider)
            : base(jsonConverter, serverConnectionStateManager, applicationInformation, logger,currentLanguageProvider,  httpClientFactory, tenantProvider)
        {
            this.webServiceAuthenticationStorage = webServiceAuthenticationStorage;
            this.configurationProvider = configurationProvider;
        }

        protected override async Task HandleResponseStatusCodesAsync(HttpResponseMessage response, string url, HttpMethod method, CalledServer calledServer)
        {
            // Base handling runs first, and if it throws, the exception propagates and no token is
            // read from the response.
            await base.HandleResponseStatusCodesAsync(response, url, method, calledServer).ConfigureAwait(false);

            // Only Standard-server responses may change the token, so a fallback-server response
            // can never replace it.
            if (calledServer == CalledServer.Standard)
            {
                string authenticationToken = GetAuthenticationTokenFromResponse(response);
                // An absent header or an empty value yields an empty string, which leaves the
                // current token in place. For example, a single header value abc is stored, while
                // an empty value is not.
                if (!String.IsNullOrEmpty(authenticationToken))
                {
                    StoreAuthenticationToken(authenticationToken);
                }
            }
        }

        private string GetAuthenticationTokenFromResponse(HttpResponseMessage response)
        {
            // The header name is read from the configuration on every response and compared with
            // each header key using case-sensitive Equals.
            string authHeaderName = configurationProvider.GetWebServiceConfiguration().AuthHeaderName;

            if (!response.Headers.Any(h => h.Key.Equals(authHeaderName)))
            {
                return string.Empty;
            }
            
            // No matching key returns an empty string. More than one matching key, no values, or
            // more than one value each throws with the response's status code from
            // GetStatusCodeFromResponse. Exactly one value is returned as it is.
            if (response.Headers.Count(h => h.Key.Equals(authHeaderName)) > 1 )
            {
                throw new HttpServiceRequestException("Response contains more than one auth header!", GetStatusCodeFromResponse(response));
            }
            var valuesArray = response.Headers.Single(h => h.Key.Equals(authHeaderName)).Value.ToList();
            if(!valuesArray.Any())
            {
                throw new HttpServiceRequestException("Auth header contains no value", GetStatusCodeFromResponse(response));
            }
            if (valuesArray.Count > 1)
            {
                throw new HttpServiceRequestException("Auth header contains more than one value", GetStatusCodeFromResponse(response));
            }
            return valuesArray.Single();
        }

        private void StoreAuthenticationToken(string token)
        {
            webServiceAuthenticationStorage.CurrentToken = token;
        }
    }
}
