using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Messages;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface ILoginService
    {
        /// <summary>
        /// Checks if there is a valid login data set and logs in automatically.
        /// </summary>
        Task<LoginResult> AutoLoginAsync();

        /// <summary>
        /// Tries to login the user with the given username + password.
        /// If this is successful the result contains the login data as LoggedInUser.
        /// </summary>
        /// <param name="username">Username</param>
        /// <param name="password">Password</param>
        /// <param name="keepUserLoggedIn">If true, a sign is left wether the user wants to stay logged in.</param>
        /// <returns>Task with the Operation result.</returns>
        Task<LoginResult> LoginAsync(string username, string password, bool keepUserLoggedIn);
    }
}
