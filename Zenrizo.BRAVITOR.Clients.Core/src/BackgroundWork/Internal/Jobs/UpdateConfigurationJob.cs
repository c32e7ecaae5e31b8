/*
 * Cancelable background job that refreshes configuration through the configuration provider, but
 * only when the connection state manager says the server can be reached.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs
{
    internal class UpdateConfigurationJob : ICancelableJob
    {
        private readonly IConfigurationProvider configurationProvider;
        private readonly IServerConnectionStateManager serverConnectionStateManager;

        public UpdateConfigurationJob(IConfigurationProvider configurationProvider,
            IServerConnectionStateManager serverConnectionStateManager)
        {
            this.configurationProvider = configurationProvider;
            this.serverConnectionStateManager = serverConnectionStateManager;
        }

        public async Task RunAsync()
        {
            // Only reachability is required here, not a login, so this job also runs while no user
            // is signed in, as long as the server is available.
            if (!this.serverConnectionStateManager.CanConnectToServer)
            {
                return;
            }

            await this.configurationProvider.UpdateConfigurationAsync().ConfigureAwait(false);
        }
    }
}
