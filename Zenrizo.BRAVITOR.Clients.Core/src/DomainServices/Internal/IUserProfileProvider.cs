/*
 * Declares fetching a UserProfile by user name, and updating the profile without arguments.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal interface IUserProfileProvider
    {
        Task<UserProfile> GetUserProfileAsync(string userName);

        Task UpdateUserProfileAsync();
    }
}
