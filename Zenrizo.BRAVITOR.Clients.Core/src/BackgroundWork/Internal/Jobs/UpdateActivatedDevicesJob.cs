/*
 * Background job that refreshes the set of activated devices, but only while the connection state
 * manager reports a server login; otherwise each run ends without doing anything.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs
{
    internal class UpdateActivatedDevicesJob : IJob
    {
        private readonly IDeviceActivationService deviceActivationService;
        private readonly IServerConnectionStateManager serverConnectionStateManager;

        public UpdateActivatedDevicesJob(IServerConnectionStateManager serverConnectionStateManager,
            IDeviceActivationService deviceActivationService)
        {
            this.serverConnectionStateManager = serverConnectionStateManager;
            this.deviceActivationService = deviceActivationService;
        }

        public async Task RunAsync()
        {
            // The gate is LoggedInToServer rather than CanConnectToServer, so being able to reach
            // the server is not enough to trigger the update.
            if (!this.serverConnectionStateManager.LoggedInToServer)
            {
                return;
            }

            await this.deviceActivationService.UpdateActivatedDevicesAsync().ConfigureAwait(false);
        }
    }
}
