/*
 * Offline login check: it validates a user name and password and returns a LoginResult, with the
 * same signature as the online CheckLoginDataAsync.
 */
using Zenrizo.BRAVITOR.Clients.Core.Messages;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOfflineLoginValidator
    {
        Task<LoginResult> CheckLoginDataAsync(string userName, string password);
    }
}
