/*
 * Offline storage of user profiles. The load method takes a user name, while the save method takes
 * only the UserProfile and no separate user name.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOfflineUserProfileProvider
    {
        Task<UserProfile> GetOfflineUserProfileAsync(string userName);

        Task SaveOfflineUserProfileAsync(UserProfile profile);
    }
}
