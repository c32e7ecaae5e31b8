/*
 * Web service client contract. It offers PUT and ping for the main server or a fallback server,
 * and typed GET overloads that add request data and then an optional If-Modified-Since time.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IServiceClient
    {
        Task PutAsync(string url, object data);
        Task PutToFallbackServerAsync(string url, object data);
        Task<T> TryGetAsync<T>(string url);
        Task<T> TryGetAsync<T>(string url, object data);
        Task<T> TryGetAsync<T>(string url, object data, DateTime? ifModifiedSince);
        /// <summary>
        /// The fallback GET takes the token, user name and password as explicit arguments, which
        /// none of the main-server GET overloads do.
        /// </summary>
        Task<T> TryGetFromFallbackServerAsync<T>(string url, string token, string userName, string password, object data);
        Task TryPingAsync(string url);
        Task TryPingFallbackServerAsync(string url);
    }
}
