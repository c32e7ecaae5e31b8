/*
 * Pings a URL on the main server or on a fallback server. Both methods return only a Task, with no
 * success value.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IHealthCheckServiceClient
    {
        Task TryPingAsync(string url);
        Task TryPingFallbackServerAsync(string url);
    }
}
