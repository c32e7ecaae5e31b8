/*
 * Builds HttpClient instances that send requests through the system default web proxy,
 * authenticating to it with the default credentials of the running process.
 */
using System.Net;
using System.Net.Http;

namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    public class DefaultHttpClientFactory : IHttpClientFactory
    {
        public HttpClient CreateHttpClient()
        {
            IWebProxy webProxy = WebRequest.DefaultWebProxy;
            ICredentials credentials = CredentialCache.DefaultCredentials;
            webProxy.Credentials = credentials;
            HttpClientHandler handler = new HttpClientHandler()
            {
                Proxy = webProxy,
            };
            // The handler is passed without a disposeHandler flag, so disposing the client also
            // disposes the handler, and each call gets its own handler and connections.
            HttpClient client = new HttpClient(handler);            

            return client;
        }
    }
}
