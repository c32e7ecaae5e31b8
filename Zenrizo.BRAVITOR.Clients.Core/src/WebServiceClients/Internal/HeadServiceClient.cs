/*
 * Checks a URL with an HTTP HEAD request on a fresh HttpClient from the factory and reports the
 * numeric status code. Any status, such as 404 or 500, is returned as a number, because success is
 * not checked. An exception from sending the request, such as a network failure, is logged at info
 * level and turned into null.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal
{
    /// <summary>
    /// Sends a HEAD request and gives back the HTTP status; a request that gets no response gives
    /// null.
    /// </summary>
    internal class HeadServiceClient : IHeadServiceClient
    {
        private readonly IHttpClientFactory httpClientFactory;
        private readonly ILogger logger;

        public HeadServiceClient(IHttpClientFactory httpClientFactory, ILogger logger)
        {
            this.httpClientFactory = httpClientFactory;
            this.logger = logger;
        }

        public async Task<int?> HeadAsync(string url)
        {
            // The client is disposed when the method ends, after the response has been disposed.
            using (var httpClient = httpClientFactory.CreateHttpClient())
            {
                try
                {
                    // HEAD fetches headers only; disposing the response releases it as soon as the
                    // status has been read.
                    using (var response = await httpClient.SendAsync(new HttpRequestMessage(HttpMethod.Head, url)).ConfigureAwait(false))
                    {
                        // The enum value becomes its number, for example HttpStatusCode.NotFound
                        // gives 404.
                        return (int)response.StatusCode;
                    }
                }
                catch (Exception ex)
                {
                    // The exception text follows the URL on a new line in the log message.
                    logger.InfoFormat("HEAD call to '{0}' failed with exception {1}{2}", url, Environment.NewLine, ex);
                    return null;
                }
            }
        }
    }
}
