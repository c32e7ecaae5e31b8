/*
 * Checks a username and password, trying an offline check first and falling back to the server. If
 * a local profile exists for the user and the offline check succeeds, the credentials are stored
 * for web service calls and the result is returned without contacting the server. Otherwise a
 * reconnect job runs at once, and if neither the main nor the fallback server is reachable the
 * login fails as unable to check. A successful online check also stores the credentials and saves
 * a password hash under the username in offline credential storage.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Messages;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo.Internal;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal class HybridLoginValidator : ILoginValidator
    {
        private readonly IBackgroundJobRunner backgroundJobRunner;

        private readonly IUserSpecificDataStorage<Credentials> credentialOfflineStorage;

        private readonly ILogger logger;

        private readonly IOfflineLoginValidator offlineLoginValidator;

        private readonly IOfflineUserProfileProvider offlineUserProfileProvider;

        private readonly IOnlineLoginValidator onlineLoginValidator;

        private readonly IServerConnectionStateManager serverConnectionStateManager;

        private readonly IUserPasswordHasher userPasswordHasher;

        private readonly IWebServiceAuthenticationStorage webServiceAuthenticationStorage;

        public HybridLoginValidator(IOnlineLoginValidator onlineLoginValidator, IOfflineLoginValidator offlineLoginValidator,
                                    IUserSpecificDataStorage<Credentials> credentialOfflineStorage, IUserPasswordHasher userPasswordHasher,
                                    IServerConnectionStateManager serverConnectionStateManager, IWebServiceAuthenticationStorage webServiceAuthenticationStorage,
                                    IBackgroundJobRunner backgroundJobRunner, IOfflineUserProfileProvider offlineUserProfileProvider, ILogger logger)
        {
            this.onlineLoginValidator = onlineLoginValidator;
            this.offlineLoginValidator = offlineLoginValidator;
            this.credentialOfflineStorage = credentialOfflineStorage;
            this.userPasswordHasher = userPasswordHasher;
            this.serverConnectionStateManager = serverConnectionStateManager;
            this.webServiceAuthenticationStorage = webServiceAuthenticationStorage;
            this.backgroundJobRunner = backgroundJobRunner;
            this.offlineUserProfileProvider = offlineUserProfileProvider;
            this.logger = logger;
        }

        public async Task<LoginResult> CheckLoginDataAsync(string username, string password)
        {
            // A null profile means no offline check is attempted, so a user with no profile can
            // only log in online.
            var userProfile = await offlineUserProfileProvider.GetOfflineUserProfileAsync(username);
            if (userProfile != null)
            {
                // A failed offline check does not end the login; it falls through to the online
                // path, so the server still gets the final say.
                var offlineLoginResult = await offlineLoginValidator.CheckLoginDataAsync(username, password);
                if (offlineLoginResult.Status == LoginStatus.Successfull)
                {
                    // The plain password is kept for later web service calls even though no server
                    // was contacted.
                    webServiceAuthenticationStorage.CurrentCredentials = new UserCredentials { Password = password, UserName = username };
                    return offlineLoginResult;
                }
            }
            try
            {
                // Any exception from the reconnect job is logged and ignored, so the connection
                // state check below still decides what happens next.
                await backgroundJobRunner.RunJobImmediatelyAsync(typeof(TryReconnectToServerJob));
            }
            catch (System.Exception ex)
            {
                logger.Error("Error occured by TryReconnectToServerJob in HybridLoginValidator - CheckLoginDataAsync", ex);
            }
            
            // The login goes ahead if either the main or the fallback server is reachable; it
            // fails only when both are unreachable.
            if (!serverConnectionStateManager.CanConnectToServer && !serverConnectionStateManager.CanConnectToFallbackServer)
            {
                return new LoginResult { ErrorType = LoginErrorType.UnableToCheckPassword, Status = LoginStatus.Failed };
            }

            // A failed online result is returned unchanged, and nothing is stored.
            var onlineLoginResult = await onlineLoginValidator.CheckLoginDataAsync(username, password);
            if (onlineLoginResult.Status == LoginStatus.Successfull)
            {
                // The hash is built from both the username and the password.
                var hash = userPasswordHasher.GetHashForUserPassword(username, password);

                webServiceAuthenticationStorage.CurrentCredentials = new UserCredentials { Password = password, UserName = username };
                // The saved entry holds only the hash, keyed by username, never the plain
                // password.
                await credentialOfflineStorage.SaveAsync(username, new Credentials { Hash = hash });
            }

            return onlineLoginResult;
        }
    }
}
