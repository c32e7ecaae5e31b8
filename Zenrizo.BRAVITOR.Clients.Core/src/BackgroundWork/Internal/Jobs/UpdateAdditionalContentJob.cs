/*
 * Background job that asks the additional-content updater to refresh content, skipping the run
 * whenever the connection state manager reports no server login.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs
{
    internal class UpdateAdditionalContentJob : IJob
    {
        private readonly IAdditionalContentUpdater additionalContentUpdater;
        private readonly IServerConnectionStateManager serverConnectionStateManager;

        public UpdateAdditionalContentJob(IServerConnectionStateManager serverConnectionStateManager,
            IAdditionalContentUpdater additionalContentUpdater)
        {
            this.serverConnectionStateManager = serverConnectionStateManager;
            this.additionalContentUpdater = additionalContentUpdater;
        }

        public async Task RunAsync()
        {
            if (!this.serverConnectionStateManager.LoggedInToServer)
            {
                return;
            }

            // ConfigureAwait(false) lets the update resume on any thread, since the job touches no
            // state after the await.
            await this.additionalContentUpdater.UpdateAdditionalContentAsync().ConfigureAwait(false);
        }
    }
}
