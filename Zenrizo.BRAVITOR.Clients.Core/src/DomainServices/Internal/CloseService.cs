/*
 * Handles logout and the deletion of stored credentials for the logged-in user. LogoutAsync first
 * persists and removes the current user context, reporting through the given progress. Only then
 * does it clean the server session and credentials. RemovePersistedCredentialsAsync gets a fresh
 * context from the factory and deletes the credential entry keyed by that user's name. It reports
 * the outcome as a boolean instead of throwing.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Messages;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal class CloseService : ICloseService
    {
        private readonly IServerConnectionStateManager serverConnectionStateManager;
        private readonly IUserSpecificDataStorage<Credentials> credentialOfflineStorage;
        private readonly Func<UserContext> userContextFactory;
        private readonly ILogger logger;
        private readonly IUserContextChangeCoordinator userContextChangeCoordinator;

        public CloseService(IUserContextChangeCoordinator userContextChangeCoordinator, IServerConnectionStateManager serverConnectionStateManager, IUserSpecificDataStorage<Credentials> credentialOfflineStorage, Func<UserContext> userContextFactory, ILogger logger)
        {
            this.userContextChangeCoordinator = userContextChangeCoordinator;
            this.serverConnectionStateManager = serverConnectionStateManager;
            this.credentialOfflineStorage = credentialOfflineStorage;
            this.userContextFactory = userContextFactory;
            this.logger = logger;
        }

        public async Task LogoutAsync(IProgress<ReaderBusyProgressInfo> progress)
        {
            // Awaited before the server cleanup, so the context is saved and removed first; if
            // this call throws, the session and credentials are not cleaned.
            await this.userContextChangeCoordinator.PersistAndRemoveCurrentUserContextAsync(progress);
            await this.serverConnectionStateManager.CleanSessionAndCredentials();
        }

        public async Task<bool> RemovePersistedCredentialsAsync()
        {
            try
            {
                // The factory runs on each call, so the login check below sees the context as it
                // is at this moment.
                var userContext = this.userContextFactory();

                if (!userContext.IsLoggedInUser)
                {
                    logger.Info("Cannot remove persisted credentials because no user is Logged In.");
                    return false;
                }

                // The stored entry is addressed by the user's name, so only the logged-in user's
                // credentials are removed.
                await this.credentialOfflineStorage.RemoveAsync(userContext.User.UserName);

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, from the factory or the storage, is logged and turned into false.
                // Callers therefore get the same result as in the not-logged-in case and can tell
                // them apart only through the log.
                logger.Error("Error occured while removing persisted credentials", ex);
                return false;
            }
        }
    }
}
