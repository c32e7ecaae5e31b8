/*
 * Checks a user name and password without a server by comparing a stored password hash with one
 * computed from the entered values. The credentials record is loaded per user from storage, the
 * hasher builds the comparison hash, and the outcome becomes a LoginResult. A missing record or
 * empty hash is reported as unable to check, not as a wrong password.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Messages;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal
{
    /// <summary>
    /// <see cref="IOfflineLoginValidator"/>
    /// </summary>
    internal class OfflineLoginValidator : IOfflineLoginValidator
    {
        private readonly IUserSpecificDataStorage<Credentials> credentialOfflineStorage;
        private readonly IUserPasswordHasher userPasswordHasher;

        public OfflineLoginValidator(IUserSpecificDataStorage<Credentials> credentialOfflineStorage,
            IUserPasswordHasher userPasswordHasher
            )
        {
            this.credentialOfflineStorage = credentialOfflineStorage;
            this.userPasswordHasher = userPasswordHasher;
        }

        /// <summary>
        /// <see cref="IOfflineLoginValidator"/>
        /// </summary>
        public async Task<LoginResult> CheckLoginDataAsync(string userName, string password)
        {
            var credentialOffline = await credentialOfflineStorage
                .LoadAsync(userName)
                .ConfigureAwait(false);

            // With no record or no hash there is nothing to compare against, so the result is
            // UnableToCheckPassword rather than UsernameOrPasswordWrong.
            if (credentialOffline == null || string.IsNullOrEmpty(credentialOffline.Hash))
            {
                return new LoginResult()
                    {
                        Status = LoginStatus.Failed,
                        ErrorType = LoginErrorType.UnableToCheckPassword
                    };
            }

            // The hasher receives the user name as well as the password, and string.Equals
            // compares the two hashes ordinally and case-sensitively.
            if (!credentialOffline.Hash.Equals(userPasswordHasher.GetHashForUserPassword(userName, password)))
            {
                return new LoginResult() {
                    Status = LoginStatus.Failed,
                    ErrorType = LoginErrorType.UsernameOrPasswordWrong
                };
            }

            // ErrorType is left at its default on success.
            return new LoginResult()
            {
                Status = LoginStatus.Successfull,
            };
        }
    }
}
