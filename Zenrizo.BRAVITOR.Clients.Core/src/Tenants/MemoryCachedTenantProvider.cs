namespace Zenrizo.BRAVITOR.Clients.Core.Tenants
{
    using System;
    using System.Threading.Tasks;

    using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
    using Zenrizo.BRAVITOR.Clients.Core.MemoryStorage;

    /// <summary>
    /// Stores and retrieves the tenant from a memory cache.
    /// </summary>
    public class MemoryCachedTenantProvider : ITenantProvider
    {
        private readonly ILocalApplicationSettingsService settingsService;

        private readonly IMemoryStorage memoryStorage;

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryCachedTenantProvider"/> class.
        /// </summary>
        /// <param name="settingsService">The settings service.</param>
        /// <param name="memoryStorage">The memory storage.</param>
        public MemoryCachedTenantProvider(ILocalApplicationSettingsService settingsService, IMemoryStorage memoryStorage)
        {
            this.settingsService = settingsService;
            this.memoryStorage = memoryStorage;
        }

        /// <summary>
        /// Initializes the start value in the memory cache from values saved to storage.
        /// </summary>
        public async Task InitializeAsync()
        {
            // If no settings are stored, the default settings are used, so the cached tenant is
            // whatever SelectedTenant they hold.
            var settings = await this.settingsService.LoadSettingsOrDefaultAsync();
            // Calling this a second time may clash with the existing key, depending on how
            // IMemoryStorage.Add handles duplicates.
            this.memoryStorage.Add("currentTenant", settings.SelectedTenant);
        }

        /// <summary>
        /// Gets the current tenant
        /// </summary>
        /// <returns>The current tenant.</returns>
        public string GetTenant()
        {
            // Any failure to read the cached value is rethrown with a message that points to a
            // missing initialization.
            try
            {
                return this.memoryStorage.Get<string>("currentTenant");
            }
            catch (Exception ex)
            {
                throw new Exception("Current Tenant not set, InitializeAsync probably not called first.", ex);
            }
        }
    }
}
