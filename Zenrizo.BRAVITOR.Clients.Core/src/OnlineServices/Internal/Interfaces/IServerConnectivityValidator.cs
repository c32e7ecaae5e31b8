/*
 * Checks connectivity to the main server and, separately, to a fallback server. Both checks return
 * only a Task.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces
{
   [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IServerConnectivityValidator
    {
        Task CheckFallbackServerConnectivityAsync();
        Task CheckServerConnectivityAsync();
    }
}
