/*
 * Downloads a URL's response body as a byte array and returns null instead of throwing on failure.
 * A new client from the factory is created and disposed on each call. Sending the request and
 * checking its status form one guarded step, logged at info level. Reading the body is a second
 * step, logged as an error.
 */
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal
{
    internal class HttpFileDownloader : IHttpFileDownloader
    {
        private readonly IHttpClientFactory httpClientFactory;
        private readonly ILogger logger;

        public HttpFileDownloader(IHttpClientFactory httpClientFactory, ILogger logger)
        {
            this.httpClientFactory = httpClientFactory;
            this.logger = logger;
        }

        public async Task<byte[]> Download(string url)
        {
            using (var client = this.httpClientFactory.CreateHttpClient())
            {
                HttpResponseMessage response;
                try
                {
                    // Building the Uri happens inside the try, so a null or malformed url is
                    // logged and returns null, just like a network failure.
                    response = await client.GetAsync(new Uri(url));
                    // A non-success status such as 404 throws here and goes down the same
                    // null-returning path. Callers must check the result for null.
                    response.EnsureSuccessStatusCode();
                }
                catch (Exception ex)
                {
                    this.logger.InfoFormat("Call to '{0}' failed with exception {1}{2}", url, Environment.NewLine, ex);
                    return null;
                }

                try
                {
                    return await response.Content.ReadAsByteArrayAsync();
                }
                catch (Exception ex)
                {
                    this.logger.Error(string.Format("Reading bytes from url response '{0}' failed", url), ex);
                    return null;
                }
            }
        }
    }
}
