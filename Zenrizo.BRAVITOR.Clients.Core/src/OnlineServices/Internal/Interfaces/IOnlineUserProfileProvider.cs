/*
 * Fetches the UserProfile from the server without a user name parameter, whereas the offline
 * profile provider loads by user name.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOnlineUserProfileProvider
    {
        Task<UserProfile> GetUserProfileAsync();
    }
}
