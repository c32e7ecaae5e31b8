using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;


namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal
{

    /// <summary>
    /// provies storage retrieveal and saving of configuation data for offline use
    /// </summary>
    internal class OfflineConfigurationProvider : IOfflineConfigurationProvider
    {
        /// <summary>
        /// The configuration is stored once for the application, not per user, so saving or
        /// removing it affects every user of the app.
        /// </summary>
        private readonly IApplicationSpecificDataStorage<ConfigurationData> storage;

        public OfflineConfigurationProvider(IApplicationSpecificDataStorage<ConfigurationData> storage)
        {
            this.storage = storage;
        }

        #region IOfflineConfigurationProvider members

        /// <summary>
        /// gets configuration data 
        /// </summary>
        /// <returns>configuration settings data</returns>
        public async Task<ConfigurationData> GetOfflineConfigurationDataAsync()
        {
            // ConfigureAwait(false) keeps the continuation off the caller's context; whatever the
            // storage returns is handed back unchanged.
            return await this.storage.LoadAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// saves configuration settings
        /// </summary>
        /// <param name="config">configuration settings</param>
        public async Task SaveOfflineConfigurationDataAsync(ConfigurationData config)
        {
            await this.storage.SaveAsync(config).ConfigureAwait(false);
        }

        /// <summary>
        /// removes configuratin settings
        /// </summary>
        public async Task RemoveOfflineConfigurationDataAsync()
        {
            // Removal is passed straight to the storage, and the next load returns whatever the
            // storage gives when nothing is stored.
            await this.storage.RemoveAsync().ConfigureAwait(false);
        }
        #endregion
    }
}
