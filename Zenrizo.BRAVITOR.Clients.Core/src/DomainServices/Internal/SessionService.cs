/*
 * Restores a session by asking the background job runner to run a reconnect job and then an
 * open-session job, awaiting each in turn. It also records whether the current session is an
 * online-reading session on the shared web-service authentication storage.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    /// <summary>
    /// Service that takes care of session related logics of the library.
    /// </summary>
    internal class SessionService : ISessionService
    {
        private readonly IBackgroundJobRunner backgroundJobRunner;
        private readonly IWebServiceAuthenticationStorage webServiceAuthenticationStorage;

        /// <summary>
        /// Creates a new instance of the <see cref="SessionService"/> class.
        /// </summary>
        public SessionService(IBackgroundJobRunner backgroundJobRunner, IWebServiceAuthenticationStorage webServiceAuthenticationStorage)
        {
            this.backgroundJobRunner = backgroundJobRunner;
            this.webServiceAuthenticationStorage = webServiceAuthenticationStorage;
        }

        /// <inheritdoc />
        public async Task TryRestoreSessionAsync()
        {            
            // The open-session job is requested only after the runner has returned from the
            // reconnect job, so the two run in this order.
            await this.backgroundJobRunner.RunJobImmediatelyAsync(typeof(TryReconnectToServerJob));
            await this.backgroundJobRunner.RunJobImmediatelyAsync(typeof(OpenSessionJob));
        }

        /// <inheritdoc />
        public void SetOnlineReadingSessionMode(bool isOnlineReadingSession)
        {
            // Stores the flag on the shared authentication storage, so other users of that storage
            // see the new mode.
            this.webServiceAuthenticationStorage.IsOnlineReadingSession = isOnlineReadingSession;
        }
    }
}
