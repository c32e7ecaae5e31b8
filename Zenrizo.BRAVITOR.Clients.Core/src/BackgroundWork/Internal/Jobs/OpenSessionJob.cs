/*
 * For a logged-in user, tries to open a server session when the client is not yet logged in but
 * can reach the server. It first sends the stored user credentials, then, if that did not log in,
 * falls back to the authentication token from the persisted session. The server connection state
 * manager is read again after each attempt to decide the next step. Once logged in with "keep user
 * logged in" set, it saves the user name and current token so a later run can reopen the session.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs
{
    /// <summary>
    /// Job to check if a connection to the server can be established for the logged in user.
    /// </summary>
    class OpenSessionJob : IJob
    {
        private readonly IOnlineLoginValidator onlineLoginValidator;
        private readonly IServerConnectionStateManager serverConnectionStateManager;
        private readonly IApplicationSpecificDataStorage<PersistedUserSession> persistedUserSessionStorage;
        private readonly UserContext userContext;
        private readonly IWebServiceAuthenticationStorage webServiceAuthenticationStorage;

        public OpenSessionJob(IServerConnectionStateManager serverConnectionStateManager,
            IOnlineLoginValidator onlineLoginValidator,
            IWebServiceAuthenticationStorage webServiceAuthenticationStorage,
            IApplicationSpecificDataStorage<PersistedUserSession> persistedUserSessionStorage,
            UserContext userContext)
        {
            this.serverConnectionStateManager = serverConnectionStateManager;
            this.onlineLoginValidator = onlineLoginValidator;
            this.webServiceAuthenticationStorage = webServiceAuthenticationStorage;
            this.persistedUserSessionStorage = persistedUserSessionStorage;
            this.userContext = userContext;
        }

        public async Task RunAsync()
        {
            await OpenSessionIfNeeded().ConfigureAwait(false);
        }

        private bool IsSessionOpeningNeeded()
        {
            // Both flags are read fresh on each call, so the result can change after a login
            // attempt; a client that is offline or already logged in needs no opening.
            return !serverConnectionStateManager.LoggedInToServer && serverConnectionStateManager.CanConnectToServer;
        }

        private async Task OpenSessionIfNeeded()
        {
            if (userContext.IsLoggedInUser)
            {
                // The credential attempt comes first; the stored token below is used only as a
                // fallback.
                if (IsSessionOpeningNeeded())
                {
                    await TrySendCredentialsToServerAsync().ConfigureAwait(false);
                }

                // This is checked again because the credential attempt may already have logged in,
                // and in that case the token attempt is skipped.
                if (IsSessionOpeningNeeded())
                {
                    await TryOpenSessionToServerAsync().ConfigureAwait(false);
                }

                // This does not depend on an attempt having been made in this run, so an already
                // logged-in session is saved again on every run while the option is set.
                if (serverConnectionStateManager.LoggedInToServer && webServiceAuthenticationStorage.KeepUserLoggedIn)
                {
                    // A new object replaces the stored session, holding only the user name and the
                    // token that is current now.
                    var persistedUserSession = new PersistedUserSession();
                    persistedUserSession.UserName = userContext.User.UserName;
                    persistedUserSession.AuthenticationToken = webServiceAuthenticationStorage.CurrentToken;

                    await persistedUserSessionStorage.SaveAsync(persistedUserSession).ConfigureAwait(false);
                }
            }
        }

        private async Task TryOpenSessionToServerAsync()
        {
            var persistedUserSession = await persistedUserSessionStorage.LoadAsync().ConfigureAwait(false);

            // Nothing happens when no session was stored or it has no token.
            if (persistedUserSession != null && !string.IsNullOrEmpty(persistedUserSession.AuthenticationToken))
            {
                await onlineLoginValidator.OpenNewSessionWithServerAsync(persistedUserSession.AuthenticationToken).ConfigureAwait(false);
            }
        }

        private async Task TrySendCredentialsToServerAsync()
        {
            UserCredentials userCredentials = webServiceAuthenticationStorage.CurrentCredentials;

            // Without stored credentials this step does nothing, and the token fallback decides.
            if (userCredentials != null)
            {
                await onlineLoginValidator.CheckLoginDataAsync(userCredentials.UserName, userCredentials.Password).ConfigureAwait(false);
            }
        }
    }
}
