/*
 * Fetches the notification list from the online provider and passes it to the offline provider for
 * storage, but only when the connection state manager reports that the server can be reached.
 * RunAsync is the entry point and does the gating. The private helper runs the fetch, then the
 * save, then a debug log of how many items were stored.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs
{
    internal class UpdateNotificationsJob : ICancelableJob
    {
        private readonly ILogger logger;
        private readonly IOfflineNotificationProvider offlineNotificationProvider;
        private readonly IOnlineNotificationProvider onlineNotificationProvider;
        private readonly IServerConnectionStateManager serverConnectionStateManager;

        public UpdateNotificationsJob(
            ILogger logger,
            IOnlineNotificationProvider onlineNotificationProvider,
            IOfflineNotificationProvider offlineNotificationProvider,
            IServerConnectionStateManager serverConnectionStateManager)
        {
            this.logger = logger;
            this.onlineNotificationProvider = onlineNotificationProvider;
            this.offlineNotificationProvider = offlineNotificationProvider;
            this.serverConnectionStateManager = serverConnectionStateManager;
        }

        public async Task RunAsync()
        {
            // Reachability is checked first, so no fetch is tried while offline. When it is false,
            // the run finishes without doing any work.
            if (this.serverConnectionStateManager.CanConnectToServer)
            {
                await UpdateNotificationsAsync().ConfigureAwait(false);
            }
        }

        private async Task UpdateNotificationsAsync()
        {
            // Despite its name, this list is the result of the online fetch. It becomes the
            // offline copy only after the save below.
            IList<Notification> offlineNotifications = await
                this.onlineNotificationProvider.GetNotificationsAsync().ConfigureAwait(false);
            // A null result skips both the save and the log. An empty list is still passed to the
            // save and logs a count of 0.
            if (offlineNotifications != null)
            {
                await this.offlineNotificationProvider.SaveOfflineNotificationsAsync(offlineNotifications)
                    .ConfigureAwait(false);
                this.logger.DebugFormat("Retrieved {0} notifications and stored them offline.", offlineNotifications.Count);
            }
        }
    }
}
