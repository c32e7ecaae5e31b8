using System.Diagnostics.CodeAnalysis;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
    /// <summary>
    /// these state categories should be used to give the user detailed information about what happens currently during login
    /// </summary>
    public enum LoginBusyState
    {
        /// <summary>
        /// user is not yet known as an authenticated user
        /// </summary>
        AuthenticatingUser = 0,
        /// <summary>
        /// the user is know as authenticated user, but his profile is not yet processed after login (first login reslut handling)
        /// </summary>
        FetchingUserProfile = 1,
        /// <summary>
        /// the user has been online authenticated with new user credentials - we know his profile, so we may have to update his licenses
        /// </summary>
        UpdatingLicenses = 2,
        /// <summary>
        /// the user is logged in with a new device at least once and the device needs activation first
        /// </summary>
        ActivatingDevice = 3,
    }
}
