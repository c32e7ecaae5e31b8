/*
 * Loads and saves LocalUserSettings for a user name by passing straight through to a user-specific
 * data storage; it adds no caching or validation of its own.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal
{
    internal class OfflineLocalUserSettingsProvider : IOfflineLocalUserSettingsProvider
    {
        private readonly IUserSpecificDataStorage<LocalUserSettings> storage;

        public OfflineLocalUserSettingsProvider(IUserSpecificDataStorage<LocalUserSettings> storage)
        {
            this.storage = storage;
        }

        public async Task<LocalUserSettings> LoadSettingsAsync(string userName)
        {
            // The result is whatever the storage returns for this name. ConfigureAwait(false) lets
            // the continuation resume without returning to the caller's synchronization context.
            return await this.storage.LoadAsync(userName).ConfigureAwait(false);
        }

        public async Task StoreSettingsAsync(string userName, LocalUserSettings settings)
        {
            await this.storage.SaveAsync(userName, settings).ConfigureAwait(false);
        }
    }
}
