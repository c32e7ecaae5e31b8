/*
 * Sends an HTTP GET to a URL and reports the outcome to a connection-state manager, tracking a
 * standard server and a fallback server separately. Both public entry points route into one
 * private TryPingAsync, which creates a fresh HttpClient, adds identifying and language headers,
 * sends the request and classifies the result. If the request throws, the chosen server is marked
 * unreachable. Otherwise the status code decides between reached and not reached, and a warning is
 * logged for non-2xx answers. Header-setup failures and exceptions raised while handling the
 * response are logged and not rethrown.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Localization;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;
using Zenrizo.BRAVITOR.Common.Core.Infrastructure;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal
{
    internal class HealthCheckHttpJsonApiClient : IHealthCheckServiceClient
    {
        /// <summary>
        /// Selects which pair of state-manager notifications (standard or fallback) a ping result
        /// is reported to.
        /// </summary>
        protected enum CalledServer
        {
            Standard,
            Fallback
        }

        /// <summary>
        /// Inclusive upper bound, so codes 200 through 299 count as success; 199 and 300 do not.
        /// </summary>
        private const int StatusCodeMaxSuccessCode = 299;
        /// <summary>
        /// Captures the digits following "StatusCode: " in the response's ToString text.
        /// </summary>
        private static readonly Regex StatusCodePatternRegex = new Regex("StatusCode: ([\\d]+)");
        private readonly ApplicationInformation applicationInformation;
        private readonly ICurrentLanguageProvider currentLanguageProvider;
        private readonly IJsonConverter jsonConverter;
        private readonly ILogger logger;
        private readonly IHttpClientFactory httpClientFactory;
        private readonly IServerConnectionStateManager serverConnectionStateManager;

        public HealthCheckHttpJsonApiClient(IJsonConverter jsonConverter,
            IServerConnectionStateManager serverConnectionStateManager,
            ApplicationInformation applicationInformation,
            ILogger logger,
            IHttpClientFactory httpClientFactory,
            ICurrentLanguageProvider currentLanguageProvider)
        {
            this.jsonConverter = jsonConverter;
            this.serverConnectionStateManager = serverConnectionStateManager;
            this.applicationInformation = applicationInformation;
            this.logger = logger;
            this.httpClientFactory = httpClientFactory;
            this.currentLanguageProvider = currentLanguageProvider;
        }

        public async Task TryPingAsync(string url)
        {
            await TryPingAsync(url, CalledServer.Standard)
                .ConfigureAwait(false);
        }

        public async Task TryPingFallbackServerAsync(string url)
        {
            await TryPingAsync(url, CalledServer.Fallback)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Headers go on DefaultRequestHeaders of a client created for this one ping, so they do
        /// not accumulate across calls. Any exception thrown here is caught by TryPingAsync, which
        /// logs it and returns without changing the connection state.
        /// </summary>
        private void AddHttpRequestHeaders(HttpClient httpClient)
        {

            httpClient.DefaultRequestHeaders.Add("X-Requested-With",
                "ApiHttpRequest");

            httpClient.DefaultRequestHeaders.Add("BRAVITOR-ClientVersion", applicationInformation.ClientVersion);
            httpClient.DefaultRequestHeaders.Add("BRAVITOR-ClientName", applicationInformation.ClientName);

            var language = currentLanguageProvider.GetCurrentCulture();
            // Sends the culture's ToString(), for example "de-DE", as Accept-Language.
            httpClient.DefaultRequestHeaders.Add("Accept-Language", language.ToString());
        }

        /// <summary>
        /// Reads the whole body as a string and passes it to the JSON converter. Only
        /// SerializationException is wrapped, with the URL added to the message; any other
        /// exception propagates unchanged.
        /// </summary>
        private async Task<T> DeserializeResponse<T>(HttpResponseMessage response, string url)
        {
            try
            {
                var content = await response.Content
                    .ReadAsStringAsync()
                    .ConfigureAwait(false);
                var content2 = content;

                T deserializeResult = await jsonConverter
                    .DeserializeAsync<T>(content2)
                    .ConfigureAwait(false);
                return deserializeResult;
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                throw new HttpResponseDeserializationFailedException(
                    $"Unable to deserialize service response. url: '{url}'",
                    e);
            }
        }

        /// <summary>
        /// Builds a multi-line diagnostic message from the URL, status code, reason phrase, method
        /// and body.
        /// </summary>
        private async Task<string> GetErrorMessageFromBadResponseAsync(HttpResponseMessage response,
            int statusCode,
            string url, HttpMethod method)
        {
            string responseReasonPhrase = null;
            string responseContent = null;
            // If either the reason phrase or the body read throws, both fields become "Unknown",
            // even a reason phrase that was already read successfully.
            try
            {
                responseReasonPhrase = response.ReasonPhrase;

                var content = await response.Content
                    .ReadAsStringAsync()
                    .ConfigureAwait(false);
                responseContent = content;
            }
            catch (Exception)
            {
                responseReasonPhrase = "Unknown";
                responseContent = "Unknown";
            }
            var shortMessage =
                $"Server answered with non 2xx code on request.\nUrl: '{url}'\nStatusCode: '{statusCode}'\nReason: '{responseReasonPhrase}'\nMethod: '{method}'\nContent: '{responseContent}'";
            return shortMessage;
        }

        /// <summary>
        /// Starts from the numeric value of response.StatusCode, then overrides it with the number
        /// found in the response's ToString text when the pattern matches.
        /// </summary>
        private int GetStatusCodeFromResponse(HttpResponseMessage response)
        {
            var statusCode = (int) response.StatusCode;
            var outputString = response.ToString();
            if (StatusCodePatternRegex.IsMatch(outputString))
            {
                // If TryParse fails, for example on digits too large for an int, statusCode is set
                // to 0. A value of 0 then falls outside 200–299 and is handled as a failed ping.
                int.TryParse(StatusCodePatternRegex.Match(outputString).Result("$1"), out statusCode);
            }
            return statusCode;
        }

        private async Task HandleResponseStatusCodesAsync(HttpResponseMessage response,
            string url,
            HttpMethod method, CalledServer calledServer)
        {
            var statusCode = GetStatusCodeFromResponse(response);
            // Example: 204 takes this branch and reports success; 301 falls through to the failure
            // path below.
            if (statusCode >= 200 && statusCode <= StatusCodeMaxSuccessCode)
            {
                switch (calledServer)
                {
                    case CalledServer.Standard:
                        serverConnectionStateManager.ServerWasReachedSuccessfully();
                        break;

                    case CalledServer.Fallback:
                        serverConnectionStateManager.FallbackServerWasReachedSuccessfully();
                        break;

                    default:
                        throw new ArgumentOutOfRangeException(nameof(calledServer));
                }
                // Returning here means the error message is built and logged only for non-2xx
                // responses.
                return;
            }
            // Reading the body for the message may throw, but GetErrorMessageFromBadResponseAsync
            // absorbs that and substitutes "Unknown".
            string errorString = await GetErrorMessageFromBadResponseAsync(response,
                    statusCode,
                    url,
                    method)
                .ConfigureAwait(false);
            switch (calledServer)
            {
                case CalledServer.Standard:
                    // The diagnostic text is appended directly after the fixed sentence, with no
                    // separator between them.
                    logger.Warn("Received non 2xx response from server by PING. Switching Standard Server to Offline mode." + errorString);
                    serverConnectionStateManager.ServerWasNotReachedSuccessfully();
                    break;

                case CalledServer.Fallback:
                    logger.Warn("Received non 2xx response from server by PING. Switching Fallback Server to Offline mode." + errorString);
                    serverConnectionStateManager.FallbackServerWasNotReachedSuccessfully();
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(calledServer));
            }
        }

        private async Task TryPingAsync(string url, CalledServer calledServer)
        {
            // The client is disposed when the ping finishes, whichever return path is taken.
            using (var httpClient = httpClientFactory.CreateHttpClient())
            {
                try
                {
                    AddHttpRequestHeaders(httpClient);
                }
                catch (Exception e)
                {
                    // Returns without notifying the state manager, so the previous reachability
                    // state stays as it was.
                    logger.Error("HttpClient error", e);
                    return;
                }


                HttpResponseMessage httpResponseMessage;
                // Any exception from the request, such as a network failure or timeout, is treated
                // as the server being unreachable. It is not logged.
                try
                {
                    httpResponseMessage = await httpClient.GetAsync(url)
                        .ConfigureAwait(false);
                }
                catch (Exception)
                {
                    switch (calledServer)
                    {
                        case CalledServer.Standard:
                            serverConnectionStateManager
                                .ServerWasNotReachedSuccessfully();
                            break;

                        case CalledServer.Fallback:
                            serverConnectionStateManager
                                .FallbackServerWasNotReachedSuccessfully();
                            break;

                        default:
                            throw new ArgumentOutOfRangeException(nameof(calledServer));
                    }
                    return;
                }

                // Exceptions raised while evaluating the response, including ones thrown by the
                // state manager, are caught below.
                try
                {
                    await HandleResponseStatusCodesAsync(httpResponseMessage,
                            url,
                            HttpMethod.Get,
                            calledServer)
                        .ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    // Logged at info level with the exception on a new line, then swallowed, so
                    // callers of the public ping methods do not see the exception.
                    logger.InfoFormat("Call to '{0}' completed with an invalid response {1}{2}",
                        url,
                        Environment.NewLine,
                        e);
                }
            }
        }
    }
}
