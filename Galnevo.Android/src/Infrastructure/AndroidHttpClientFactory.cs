/*
 * Supplies HTTP clients by returning a new default HttpClient on every call.
 */
using System.Net.Http;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Galnevo.Android.Infrastructure
{
    public class AndroidHttpClientFactory : IHttpClientFactory
    {
        public HttpClient CreateHttpClient()
        {
            return new HttpClient();
        }
    }
}
