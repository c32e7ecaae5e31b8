/*
 * Declares a parameterless factory method that returns an HttpClient.
 */
using System.Net.Http;

namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    public interface IHttpClientFactory
    {
        HttpClient CreateHttpClient();
    }
}
