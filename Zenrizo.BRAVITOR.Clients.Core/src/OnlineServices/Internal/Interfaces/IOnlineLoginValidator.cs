/*
 * Online login. CheckLoginDataAsync checks a user name and password and returns a LoginResult, and
 * OpenNewSessionWithServerAsync takes a token and reports the outcome as a bool.
 */
using Zenrizo.BRAVITOR.Clients.Core.Messages;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOnlineLoginValidator
    {
        Task<LoginResult> CheckLoginDataAsync(string username, string password);

        Task<bool> OpenNewSessionWithServerAsync(string token);
    }
}
