/*
 * Tracks whether the main server and the fallback server can be reached, and reacts when the
 * server rejects or ends the session. Request code reports outcomes through the
 * reached/not-reached methods, which update flags under one lock. Properties such as
 * IsFallbackModeActive combine those flags. Only a real change of the main server flag raises
 * ServerConnectionStateChanged, and only after the lock is released. Authentication requests and
 * kicks both clear the token, credentials and persisted session before notifying the online-state
 * handler.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    using System;
    using System.Threading.Tasks;

    using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
    using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;
    using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;
    using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;

    internal class ServerConnectionStateManager : IServerConnectionStateManager, IServerConnectionStateProvider
    {
        private readonly object stateLock = new object();

        private readonly IOnlineStateChangedNotificationClientHandler onlineStateChangedNotificationHandler;

        private readonly IApplicationSpecificDataStorage<PersistedUserSession> persistedUserSessionStorage;

        private readonly ILogger logger;

        private readonly IWebServiceAuthenticationStorage webServiceAuthenticationStorage;

        private bool canConnectToFallbackServer;

        /// <summary>
        /// Starts as true, so the first failure report raises ServerConnectionStateChanged but a
        /// first success does not.
        /// </summary>
        private bool canConnectToServer = true;

        private bool proxyCredentialsRequired;

        public ServerConnectionStateManager(
            IWebServiceAuthenticationStorage webServiceAuthenticationStorage, 
            IOnlineStateChangedNotificationClientHandler onlineStateChangedNotificationHandler, 
            IApplicationSpecificDataStorage<PersistedUserSession> persistedUserSessionStorage, 
            ILogger logger)
        {
            this.webServiceAuthenticationStorage = webServiceAuthenticationStorage;
            this.onlineStateChangedNotificationHandler = onlineStateChangedNotificationHandler;
            this.persistedUserSessionStorage = persistedUserSessionStorage;
            this.logger = logger;
        }

        /// <summary>
        ///     Event which is raised when server connection is (re)established or was lost.
        /// </summary>
        public event Action ServerConnectionStateChanged = () => { };

        public bool CanConnectToFallbackServer
        {
            get
            {
                lock (this.stateLock)
                {
                    return this.canConnectToFallbackServer;
                }
            }
        }

        public bool CanConnectToServer
        {
            get
            {
                this.logger.DebugFormat("CanConnectToServer is {0}", this.canConnectToServer);
                lock (this.stateLock)
                {
                    return this.canConnectToServer;
                }
            }
        }

        /// <summary>
        /// True only when the fallback is reachable and the main server is not. If both are
        /// reachable, the main server wins.
        /// </summary>
        public bool IsFallbackModeActive
        {
            get
            {
                lock (this.stateLock)
                {
                    return (this.canConnectToFallbackServer && !this.canConnectToServer);
                }
            }
        }

        /// <summary>
        /// Needs both a reachable server and a non-empty token, so CleanSessionAndCredentials makes
        /// this false even while the server stays reachable.
        /// </summary>
        public bool LoggedInToServer
        {
            get
            {
                return this.CanConnectToServer && !string.IsNullOrEmpty(this.webServiceAuthenticationStorage.CurrentToken);
            }
        }

        public bool ProxyCredentialsRequired
        {
            get
            {
                return this.proxyCredentialsRequired;
            }
        }

        /// <summary>
        /// The online reading flag is cleared only after the persisted session has been removed.
        /// Until then, a ServerWasNotReachedSuccessfully call still notifies the handler about the
        /// lost online session.
        /// </summary>
        public async Task CleanSessionAndCredentials()
        {
            this.webServiceAuthenticationStorage.CurrentToken = null;
            this.webServiceAuthenticationStorage.CurrentCredentials = null;
            await this.persistedUserSessionStorage.RemoveAsync().ConfigureAwait(false);
            this.webServiceAuthenticationStorage.IsOnlineReadingSession = false;
        }

        public void FallbackServerWasNotReachedSuccessfully()
        {
            lock (this.stateLock)
            {
                this.canConnectToFallbackServer = false;
            }
        }

        public void FallbackServerWasReachedSuccessfully()
        {
            lock (this.stateLock)
            {
                this.canConnectToFallbackServer = true;
            }
        }

        public void ProxyAuthenticationRequired()
        {
            this.proxyCredentialsRequired = true;
        }

        /// <summary>
        /// The handlers run only after cleanup, once the token, credentials and persisted session
        /// are gone. The invalid-credentials handler is called first, then the not-logged-in
        /// handler.
        /// </summary>
        public async Task ServerRequestsAuthentificationAsync()
        {
            await this.CleanSessionAndCredentials().ConfigureAwait(false);
            this.onlineStateChangedNotificationHandler.HandleCurrentCredentialsAreInvalid();
            this.onlineStateChangedNotificationHandler.HandleStateChangedNotLoggedInToServer();
        }

        public void ServerWasNotReachedSuccessfully()
        {
            bool hasChanged;
            lock (this.stateLock)
            {
                // A previous value of true means this call is the true-to-false transition, so a
                // run of failures raises the event once.
                hasChanged = this.canConnectToServer;
                this.logger.DebugFormat("Set CanConnectToServer to false");
                this.canConnectToServer = false;
            }

            if (hasChanged)
            {
                // Raised outside the lock, so subscribers that read the state properties do not
                // run while stateLock is held. The empty default handler keeps the call from
                // hitting a null delegate.
                this.ServerConnectionStateChanged();
            }

            // Checked on every failure, not only on a transition, so each failed request during an
            // online reading session notifies the handler again.
            if (this.webServiceAuthenticationStorage.IsOnlineReadingSession)
            {
                // lost connection to server while online reading -> notify GUI / login handler
                this.onlineStateChangedNotificationHandler.HandleOnlineSessionCannotConnectWithServer();
            }
        }

        public void ServerWasReachedSuccessfully()
        {
            bool hasChanged;
            lock (this.stateLock)
            {
                // Mirrors the failure path, firing only on false-to-true: after one failure, the
                // next success raises the event and later successes do not.
                hasChanged = !this.canConnectToServer;
                this.logger.DebugFormat("Set CanConnectToServer to true");
                this.canConnectToServer = true;
            }

            if (hasChanged)
            {
                this.ServerConnectionStateChanged();
            }
        }

        public async Task SessionWasKickedByServerAsync()
        {
            // Same cleanup as an authentication request, but only the kick handler is notified.
            await this.CleanSessionAndCredentials().ConfigureAwait(false);
            this.onlineStateChangedNotificationHandler.HandleSessionKick();
        }
    }
}
