/*
 * Checks the status of the current server session. The method returns only a Task, with no result
 * value.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOnlineSessionValidator
    {
        Task CheckSessionStatusAsync();
    }
}
