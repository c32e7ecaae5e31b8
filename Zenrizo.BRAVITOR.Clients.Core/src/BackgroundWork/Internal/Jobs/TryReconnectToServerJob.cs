/*
 * Runs a reconnection attempt as a cancelable background job: it checks the primary server first
 * and falls back to a second check only when the connection state still reports no connectivity.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs
{
    internal class TryReconnectToServerJob : ICancelableJob
    {
        private readonly IServerConnectionStateManager serverConnectionStateManager;
        private readonly IServerConnectivityValidator serverConnectivityValidator;

        public TryReconnectToServerJob(IServerConnectivityValidator serverConnectivityValidator,
            IServerConnectionStateManager serverConnectionStateManager)
        {
            this.serverConnectivityValidator = serverConnectivityValidator;
            this.serverConnectionStateManager = serverConnectionStateManager;
        }

        public async Task RunAsync()
        {
            await this.serverConnectivityValidator.CheckServerConnectivityAsync().ConfigureAwait(false);

            // The state is read after the primary check has finished, so the fallback check runs
            // only if CanConnectToServer is still false at that point.
            if (this.serverConnectionStateManager.CanConnectToServer)
            {
                return;
            }

            await this.serverConnectivityValidator.CheckFallbackServerConnectivityAsync().ConfigureAwait(false);
        }
    }
}
