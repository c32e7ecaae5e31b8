/*
 * Sends JSON-based HTTP GET and PUT requests, to either the standard server or a fallback server.
 * Each public call gets a fresh HttpClient from the factory and adds the common headers: client
 * version and name, tenant and language. It can append an object's properties as a query string,
 * then sends the request and passes the response through one shared status-code handler. That
 * handler returns only for 2xx; otherwise it throws, after reporting proxy authentication, session
 * kicks or authentication demands to the shared connection state manager. PUT calls let failures
 * reach the caller, the Try methods log them and return a default value or nothing, and successful
 * GET bodies are deserialized with the JSON converter.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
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
    /// <summary>
    /// Holds no per-request state: each call creates and disposes its own HttpClient, so headers
    /// added to DefaultRequestHeaders apply only to that one request.
    /// </summary>
    internal class HttpJsonApiClient : IServiceClient
    {
        /// <summary>
        /// Tells the shared private paths which server a call targets, so that a connection failure
        /// is reported to the matching method of the connection state manager.
        /// </summary>
        protected enum CalledServer
        {
            Standard,
            Fallback
        }

        private const int StatusCodeMaxSuccessCode = 299;
        /// <summary>
        /// A session ended by the server is handled apart from 401/403 because it triggers a
        /// different state-manager notification.
        /// </summary>
        private const int StatusCodeSessionExpiredOrKicked = 421;
        /// <summary>
        /// Captures the digits after "StatusCode: " in the response's text form;
        /// GetStatusCodeFromResponse uses the first match.
        /// </summary>
        private static readonly Regex StatusCodePatternRegex = new Regex("StatusCode: ([\\d]+)");
        private readonly ApplicationInformation applicationInformation;
        private readonly ICurrentLanguageProvider currentLanguageProvider;
        private readonly IHttpClientFactory httpClientFactory;
        private readonly ITenantProvider tenantProvider;
        private readonly IJsonConverter jsonConverter;
        private readonly ILogger logger;
        private readonly IServerConnectionStateManager serverConnectionStateManager;

        public HttpJsonApiClient(IJsonConverter jsonConverter,
            IServerConnectionStateManager serverConnectionStateManager,
            ApplicationInformation applicationInformation,
            ILogger logger,
            ICurrentLanguageProvider currentLanguageProvider,
            IHttpClientFactory httpClientFactory,
            ITenantProvider tenantProvider)
        {
            this.jsonConverter = jsonConverter;
            this.serverConnectionStateManager = serverConnectionStateManager;
            this.applicationInformation = applicationInformation;
            this.logger = logger;
            this.currentLanguageProvider = currentLanguageProvider;
            this.httpClientFactory = httpClientFactory;
            this.tenantProvider = tenantProvider;
        }

        /// <summary>
        /// Targets the standard server; connection, header, serialization and status failures all
        /// reach the caller as exceptions.
        /// </summary>
        public async Task PutAsync(string url, object data)
        {
            await PutAsync(url, data, CalledServer.Standard).ConfigureAwait(false);
        }

        /// <summary>
        /// Logs each fallback PUT as a warning, then sends it under the same rules as PutAsync.
        /// </summary>
        public async Task PutToFallbackServerAsync(string url, object data)
        {
            logger.Warn("PutToFallbackServer: " + url);
            await PutAsync(url, data, CalledServer.Fallback).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends a GET with no query data and no If-Modified-Since header.
        /// </summary>
        public async Task<T> TryGetAsync<T>(string url)
        {
            return await TryGetAsync<T>(url, null).ConfigureAwait(false);
        }

        public async Task<T> TryGetAsync<T>(string url, object data)
        {
            return await TryGetAsync<T>(url, data, null, CalledServer.Standard).ConfigureAwait(false);
        }

        /// <summary>
        /// When ifModifiedSince is set and the server answers 304, that status is outside 200–299,
        /// so the handler throws and this call returns default(T).
        /// </summary>
        public async Task<T> TryGetAsync<T>(string url, object data, DateTime? ifModifiedSince)
        {
            return await TryGetAsync<T>(url, data, ifModifiedSince, CalledServer.Standard).ConfigureAwait(false);
        }

        /// <summary>
        /// Fallback GET that adds its own credential headers. A connection failure always reports
        /// the fallback server, and every failure before deserialization yields default(T).
        /// </summary>
        public async Task<T> TryGetFromFallbackServerAsync<T>(string url, string token, string userName, string password, object data)
        {
            logger.Warn("TryGetFromFallbackServer: " + url);
            using (var httpClient = httpClientFactory.CreateHttpClient())
            {
                string requestUrl;
                try
                {
                    requestUrl = AddDataToUrlAsQueryString(url, data);
                    AddHttpRequestHeaders(httpClient, requestUrl);
                    // Each credential header is added only when its value is non-empty, so a
                    // missing token, user name or password sends no header at all.
                    if (!string.IsNullOrEmpty(token))
                    {
                        httpClient.DefaultRequestHeaders.Add("BRAVITOR-Fallback-Token", token);
                    }

                    if (!string.IsNullOrEmpty(userName))
                    {
                        httpClient.DefaultRequestHeaders.Add("BRAVITOR-Fallback-UserName", userName);
                    }

                    if (!string.IsNullOrEmpty(password))
                    {
                        httpClient.DefaultRequestHeaders.Add("BRAVITOR-Fallback-Password", password);
                    }
                }
                catch (Exception ex)
                {
                    // Header or query-string errors, such as a DateTime property in data, are
                    // logged and end the call with default(T) before any request is sent.
                    logger.Error("HttpClient error", ex);
                    return default(T);
                }

                HttpResponseMessage response;
                try
                {
                    response = await httpClient.GetAsync(requestUrl).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    // GetAsync threw, so no response arrived, and the fallback server is marked as
                    // not reached.
                    serverConnectionStateManager.FallbackServerWasNotReachedSuccessfully();
                    logger.InfoFormat("Call to '{0}' failed with exception {1}{2}", requestUrl, Environment.NewLine, ex);
                    return default(T);
                }

                try
                {
                    // Throws for every non-2xx status; the state-manager side effects for 401,
                    // 403, 407 and 421 happen inside before the exception is caught here.
                    await HandleResponseStatusCodesAsync(response, requestUrl, HttpMethod.Get, CalledServer.Fallback).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    logger.InfoFormat("Call to '{0}' completed with an invalid response {1}{2}", requestUrl, Environment.NewLine, ex);
                    return default(T);
                }

                // Deserialization failures are not caught here, so a SerializationException
                // reaches the caller as HttpResponseDeserializationFailedException.
                return await DeserializeResponse<T>(response, requestUrl).ConfigureAwait(false);
            }
        }

        public async Task TryPingAsync(string url)
        {
            // Standard-server ping; it never throws for connection or status failures.
            await TryPingAsync(url, CalledServer.Standard).ConfigureAwait(false);
        }

        public async Task TryPingFallbackServerAsync(string url)
        {
            await TryPingAsync(url, CalledServer.Fallback).ConfigureAwait(false);
        }

        /// <summary>
        /// Virtual so subclasses can change the headers; it runs once per request on a fresh
        /// client. Add validates values and throws on invalid ones: the Try paths catch that,
        /// PutAsync does not.
        /// </summary>
        protected virtual void AddHttpRequestHeaders(HttpClient httpClient, string url)
        {
            httpClient.DefaultRequestHeaders.Add("X-Requested-With", "ApiHttpRequest");
            httpClient.DefaultRequestHeaders.Add("BRAVITOR-ClientVersion", applicationInformation.ClientVersion);
            httpClient.DefaultRequestHeaders.Add("BRAVITOR-ClientName", applicationInformation.ClientName);
            httpClient.DefaultRequestHeaders.Add("TenantId", tenantProvider.GetTenant());

            // The language header is the current culture's ToString; for example, a culture named
            // "de-DE" sends "de-DE".
            var currentLangauge = currentLanguageProvider.GetCurrentCulture();
            httpClient.DefaultRequestHeaders.Add("Accept-Language", currentLangauge.ToString());
        }

        /// <summary>
        /// Starts from the numeric StatusCode, then replaces it with the number found in the
        /// response's ToString text when the pattern matches. For a 404 response the text contains
        /// "StatusCode: 404", which gives 404. If the matched digits overflow int, TryParse sets
        /// statusCode to 0, and 0 later falls through to the generic error branch.
        /// </summary>
        protected int GetStatusCodeFromResponse(HttpResponseMessage response)
        {
            var statusCode = (int)response.StatusCode;
            var ret = response.ToString();

            if (StatusCodePatternRegex.IsMatch(ret))
            {
                int.TryParse(StatusCodePatternRegex.Match(ret).Result("$1"), out statusCode);
            }

            return statusCode;
        }

        /// <summary>
        /// The checks run in order, and each non-success branch reads the body into a diagnostic
        /// message before throwing, so the method returns normally only for 200–299. Codes below
        /// 200, 3xx codes and unlisted 4xx codes such as 409 reach the final block and throw
        /// HttpServiceRequestException.
        /// </summary>
        protected virtual async Task HandleResponseStatusCodesAsync(HttpResponseMessage response, string url, HttpMethod method, CalledServer calledServer)
        {
            const int StatusCodeUnauthorized = 401;
            const int StatusCodeForbidden = 403;
            const int StatusCodeProxyAuthenticationRequired = 407;
            const int StatusCodeNotAcceptable = 406;

            var statusCode = GetStatusCodeFromResponse(response);

            if (statusCode >= (int)HttpStatusCode.OK && statusCode <= StatusCodeMaxSuccessCode)
            {
                // Success
                // all fine
                return;
            }

            // Any status of 500 or more, including nonstandard ones, is treated as a server error.
            if (statusCode >= (int)HttpStatusCode.InternalServerError)
            {
                // Server errors
                var content = await GetErrorMessageFromBadResponseAsync(response, statusCode, url, method).ConfigureAwait(false);
                throw new HttpServiceRequestException(content, statusCode);
            }

            if (statusCode == (int)HttpStatusCode.BadRequest)
            {
                // 400
                var content = await GetErrorMessageFromBadResponseAsync(response, statusCode, url, method).ConfigureAwait(false);
                throw new HttpServiceRequestException(content, statusCode);
            }

            if (statusCode == (int)HttpStatusCode.NotFound)
            {
                // 404
                var content = await GetErrorMessageFromBadResponseAsync(response, statusCode, url, method).ConfigureAwait(false);
                throw new HttpServiceRequestException(content, statusCode);
            }

            // 406 gets its own exception type so callers can tell it apart from other client
            // errors.
            if (statusCode == StatusCodeNotAcceptable)
            {
                var content = await GetErrorMessageFromBadResponseAsync(response, statusCode, url, method).ConfigureAwait(false);
                throw new RequestNotAcceptableException(content);
            }

            if (statusCode == StatusCodeProxyAuthenticationRequired)
            {
                var content = await GetErrorMessageFromBadResponseAsync(response, statusCode, url, method).ConfigureAwait(false);

                // The state manager is notified before the throw, so the notification still
                // happens if the caller swallows the exception.
                serverConnectionStateManager.ProxyAuthenticationRequired();

                throw new HttpServiceProxyAuthenticationRequiredException(content);
            }

            if (statusCode == StatusCodeSessionExpiredOrKicked)
            {
                // 421
                var content = await GetErrorMessageFromBadResponseAsync(response, statusCode, url, method).ConfigureAwait(false);
                logger.Warn("Received 421 response from server. " + content);
                // Awaited before throwing. 421 and 401/403 both throw UnauthorizedAccessException
                // and differ only in which state-manager method is called.
                await serverConnectionStateManager.SessionWasKickedByServerAsync().ConfigureAwait(false);
                throw new UnauthorizedAccessException(content);
            }

            if (statusCode == StatusCodeUnauthorized || statusCode == StatusCodeForbidden)
            {
                var content = await GetErrorMessageFromBadResponseAsync(response, statusCode, url, method).ConfigureAwait(false);
                logger.Info("Received unauthorized/forbidden response from server. " + content);
                await serverConnectionStateManager.ServerRequestsAuthentificationAsync().ConfigureAwait(false);
                throw new UnauthorizedAccessException(content);
            }

            {
                var content = await GetErrorMessageFromBadResponseAsync(response, statusCode, url, method).ConfigureAwait(false);
                throw new HttpServiceRequestException(content, statusCode);
            }
        }

        /// <summary>
        /// Appends the data's query string, using "&amp;" when url already contains "?". For
        /// example, "items" with new { id = 5, name = "a b" } becomes "items?id=5&amp;name=a%20b",
        /// and "items?x=1" becomes "items?x=1&amp;id=5&amp;name=a%20b". A null data returns url
        /// unchanged; a null url throws.
        /// </summary>
        private string AddDataToUrlAsQueryString(string url, object data)
        {
            if (url == null)
            {
                throw new ArgumentNullException("url is null. data: " + data);
            }

            if (data != null)
            {
                var dataString = ConvertObjectToUrlParameters(data);
                var requestUrl = url + (url.Contains("?") ? "&" : "?");
                requestUrl += dataString;
                return requestUrl;
            }

            return url;
        }

        private void AddIfModifiedSinceHeader(HttpClient httpClient, DateTime? dateTime)
        {
            if (dateTime.HasValue)
            {
                // The "R" format does not convert to UTC, so the header is only correct when the
                // caller passes a UTC value; TryAddWithoutValidation skips header parsing.
                httpClient.DefaultRequestHeaders.TryAddWithoutValidation("If-Modified-Since", dateTime.Value.ToString("R"));
            }
        }

        /// <summary>
        /// Uses only properties declared directly on the runtime type, not inherited ones, in the
        /// order reflection returns them. Names are used as-is; values go through ToString and
        /// Uri.EscapeDataString, and a null value gives "name=".
        /// </summary>
        private string ConvertObjectToUrlParameters(object obj)
        {
            var properties = obj.GetType().GetTypeInfo().DeclaredProperties.ToArray();

            // DateTime and DateTime? properties are rejected up front with ArgumentException
            // instead of being formatted with a culture-dependent ToString.
            if (properties.Any(x => x.PropertyType == typeof(DateTime) || x.PropertyType == typeof(DateTime?)))
            {
                throw new ArgumentException("DateTime in URL parameter detected. DateTime cannot be automaticly converted to string");
            }

            var propList = string.Join("&", properties.Select(x => string.Format("{0}={1}", x.Name, Uri.EscapeDataString((x.GetValue(obj) ?? string.Empty).ToString()))));
            return propList;
        }

        /// <summary>
        /// Reads the whole body as a string and hands it to the JSON converter. Only
        /// SerializationException is wrapped, together with the url; other exceptions pass through
        /// unchanged.
        /// </summary>
        private async Task<T> DeserializeResponse<T>(HttpResponseMessage response, string url)
        {
            try
            {
                var jsonResponse = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var ret = await jsonConverter.DeserializeAsync<T>(jsonResponse).ConfigureAwait(false);
                return ret;
            }
            catch (SerializationException ex)
            {
                throw new HttpResponseDeserializationFailedException(string.Format("Unable to deserialize service response. url: '{0}'", url), ex);
            }
        }

        /// <summary>
        /// Builds the message for the exceptions the status handler throws, from the url, numeric
        /// status, reason phrase, method and body. If reading the reason or body throws, both
        /// become "Unknown", so a read error never replaces the status exception.
        /// </summary>
        private async Task<string> GetErrorMessageFromBadResponseAsync(HttpResponseMessage response, int statusCode, string url, HttpMethod method)
        {
            string reasonPhrase;
            string content;

            try
            {
                reasonPhrase = response.ReasonPhrase;
                content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
            catch (Exception)
            {
                reasonPhrase = "Unknown";
                content = "Unknown";
            }

            return string.Format("Server answered with non 2xx code on request.\nUrl: '{0}'\nStatusCode: '{1}'\nReason: '{2}'\nMethod: '{3}'\nContent: '{4}'", url, statusCode, reasonPhrase, method, content);
        }

        /// <summary>
        /// Serializes data to JSON and sends it as UTF-8 "application/json" content. Serialization
        /// and header errors occur before the try block and propagate unlogged.
        /// </summary>
        private async Task PutAsync(string url, object data, CalledServer calledServer)
        {
            using (var httpClient = httpClientFactory.CreateHttpClient())
            {
                var dataString = await jsonConverter.SerializeAsync(data).ConfigureAwait(false);
                var httpContent = new StringContent(dataString, Encoding.UTF8, "application/json");

                AddHttpRequestHeaders(httpClient, url);

                HttpResponseMessage response;

                try
                {
                    response = await httpClient.PutAsync(url, httpContent).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    // Maps the target to its "not reached" notification. The default branch fires
                    // only for a value outside Standard and Fallback, and its exception replaces
                    // the transport exception.
                    switch (calledServer)
                    {
                        case CalledServer.Standard:
                            serverConnectionStateManager.ServerWasNotReachedSuccessfully();
                            break;
                        case CalledServer.Fallback:
                            serverConnectionStateManager.FallbackServerWasNotReachedSuccessfully();
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("calledServer");
                    }

                    logger.InfoFormat("Call to '{0}' failed with exception {1}{2}", url, Environment.NewLine, ex);
                    // Rethrows after logging, so the caller sees the original transport exception
                    // with its stack trace.
                    throw;
                }

                // Unlike the GET paths, status exceptions are not caught here, so a PUT caller
                // receives HttpServiceRequestException, UnauthorizedAccessException and the others
                // directly.
                await HandleResponseStatusCodesAsync(response, url, HttpMethod.Put, calledServer).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Shared GET path for the standard-server overloads. Setup errors, transport errors and
        /// non-2xx statuses are logged and become default(T), and only deserialization errors reach
        /// the caller. A failed request is therefore indistinguishable by result from a genuine
        /// default value, such as 0 for int.
        /// </summary>
        private async Task<T> TryGetAsync<T>(string url, object data, DateTime? ifModifiedSince, CalledServer calledServer)
        {
            using (var httpClient = httpClientFactory.CreateHttpClient())
            {
                string requestUrl;
                try
                {
                    requestUrl = AddDataToUrlAsQueryString(url, data);
                    AddHttpRequestHeaders(httpClient, requestUrl);
                    AddIfModifiedSinceHeader(httpClient, ifModifiedSince);
                }
                catch (Exception ex)
                {
                    logger.Error("HttpClient error", ex);
                    return default(T);
                }

                HttpResponseMessage response;
                try
                {
                    response = await httpClient.GetAsync(requestUrl).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    switch (calledServer)
                    {
                        case CalledServer.Standard:
                            serverConnectionStateManager.ServerWasNotReachedSuccessfully();
                            break;
                        case CalledServer.Fallback:
                            serverConnectionStateManager.FallbackServerWasNotReachedSuccessfully();
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("calledServer");
                    }

                    logger.InfoFormat("Call to '{0}' failed with exception {1}{2}", requestUrl, Environment.NewLine, ex);
                    // Returning here skips the status handler, so a transport failure never
                    // triggers the session or authentication notifications.
                    return default(T);
                }

                try
                {
                    await HandleResponseStatusCodesAsync(response, requestUrl, HttpMethod.Get, calledServer).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    logger.InfoFormat("Call to '{0}' completed with an invalid response {1}{2}", requestUrl, Environment.NewLine, ex);
                    return default(T);
                }

                return await DeserializeResponse<T>(response, requestUrl).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Sends a GET only to see whether the server answers and never reads the body. No failure
        /// reaches the caller: connection errors update the state manager without logging the
        /// exception, and status errors are logged.
        /// </summary>
        private async Task TryPingAsync(string url, CalledServer calledServer)
        {
            using (var httpClient = httpClientFactory.CreateHttpClient())
            {
                try
                {
                    AddHttpRequestHeaders(httpClient, url);
                }
                catch (Exception ex)
                {
                    logger.Error("HttpClient error", ex);
                    return;
                }

                HttpResponseMessage response;
                try
                {
                    response = await httpClient.GetAsync(url).ConfigureAwait(false);
                }
                catch (Exception)
                {
                    switch (calledServer)
                    {
                        case CalledServer.Standard:
                            serverConnectionStateManager.ServerWasNotReachedSuccessfully();
                            break;
                        case CalledServer.Fallback:
                            serverConnectionStateManager.FallbackServerWasNotReachedSuccessfully();
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("calledServer");
                    }

                    return;
                }

                try
                {
                    await HandleResponseStatusCodesAsync(response, url, HttpMethod.Get, calledServer).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    // The status handler has already run its state-manager side effects for 401,
                    // 403, 407 and 421, so a ping can still mark the session as kicked or request
                    // authentication.
                    logger.InfoFormat("Call to '{0}' completed with an invalid response {1}{2}", url, Environment.NewLine, ex);
                }
            }
        }
    }
}
