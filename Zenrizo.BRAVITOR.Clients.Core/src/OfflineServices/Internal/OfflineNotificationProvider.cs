/*
 * Loads and saves the offline notification list as one application-wide entry rather than a
 * per-user one, passing the list straight to and from the storage with no filtering or merging.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal
{
    internal class OfflineNotificationProvider : IOfflineNotificationProvider
    {
        private readonly IApplicationSpecificDataStorage<IList<Notification>> storage;

        public OfflineNotificationProvider(IApplicationSpecificDataStorage<IList<Notification>> storage)
        {
            this.storage = storage;
        }

        /// <summary>
        /// <see cref="IOfflineNotificationProvider"/>
        /// </summary>
        public async Task<IList<Notification>> GetOfflineNotificationsAsync()
        {
            // Whatever the storage returns, including when nothing has been saved yet, reaches the
            // caller unchanged.
            return await storage.LoadAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// <see cref="IOfflineNotificationProvider"/>
        /// </summary>
        public async Task SaveOfflineNotificationsAsync(IList<Notification> notifications) {
            // The whole list is handed to storage as a single value.
            await storage.SaveAsync(notifications).ConfigureAwait(false);
        }
    }
}
