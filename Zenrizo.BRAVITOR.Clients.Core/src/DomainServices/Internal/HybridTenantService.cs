/*
 * Keeps a tenant's styling available to the app. On start-up it loads the stored tenant styles
 * from the offline service and caches the stylesheet text and a dark-image flag in memory storage,
 * where the two getters read them without awaiting anything. Switching tenants fetches styles
 * online and writes them, with the tenant's server configuration, to the offline store. The tenant
 * choice is persisted only when that fetch succeeds.
 */
using System.Threading.Tasks;
using System.Linq;
using Zenrizo.BRAVITOR.Clients.Core.MemoryStorage;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal class HybridTenantService : ITenantStyleService, ITenantStyleProvider
    {
        #region Fields

        /// <summary>
        /// Used both to match a style item's key and as the memory-storage key for the cached
        /// value.
        /// </summary>
        private const string CssKey = "CSS";
        private const string UseDarkColoredImagesKey = "UseDarkColoredImages";
        private readonly ILocalApplicationSettingsService localAppSettings;
        private readonly IMemoryStorage memoryStorage;
        private readonly IOfflineTenantService offlineTenantService;
        private readonly IOnlineTenantProvider onlineTenantProvider;
        private readonly IInternalConfigurationProvider configurationProvider;
               
        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of the <see cref="HybridTenantService"/> class.
        /// </summary>
        public HybridTenantService(IOnlineTenantProvider onlineTenantProvider, IOfflineTenantService offlineTenantService, ILocalApplicationSettingsService localAppSettings, IMemoryStorage memoryStorage, IInternalConfigurationProvider configurationProvider)
        {
            this.onlineTenantProvider = onlineTenantProvider;
            this.offlineTenantService = offlineTenantService;
            this.localAppSettings = localAppSettings;
            this.memoryStorage = memoryStorage;
            this.configurationProvider = configurationProvider;
        }

        #endregion

        #region Public Methods

        public async Task InitializeAsync()
        {
            // The offline service is initialized before its stored styles are read.
            await this.offlineTenantService.InitializeAsync();
            TenantStyle tenantStyle = await offlineTenantService.GetTenantStylesAsync();
            // When no styles are stored, neither memory key is written.
            if (tenantStyle != null && tenantStyle.Styles != null)
            {
                // An item must match both the Stylesheet type and the CSS key, so a
                // ConfigurationItem keyed "CSS" is ignored.
                TenantStyleItem styleItem = tenantStyle.Styles.FirstOrDefault(s => s.Type == TenantStyleItemType.Stylesheet && s.Key == CssKey);
                if (styleItem != null)
                {
                    memoryStorage.Add(CssKey, styleItem.Value);
                }

                TenantStyleItem darkColorsSetting = tenantStyle.Styles.FirstOrDefault(s => s.Type == TenantStyleItemType.ConfigurationItem && s.Key == UseDarkColoredImagesKey);
                // Comparison is case-insensitive, so a value of "True" stores true, while "yes" or
                // a missing item stores false.
                memoryStorage.Add(UseDarkColoredImagesKey, darkColorsSetting != null && darkColorsSetting.Value.ToLower() == "true");
            }
        }

        public async Task<TenantStyle> GetTenantStylesAsync()
        {
            // Returns the offline copy, which is refreshed by a successful SetTenantAsync.
            return await this.offlineTenantService.GetTenantStylesAsync();
        }

        /// <summary>
        /// Reads the value cached by InitializeAsync. In this class only InitializeAsync writes
        /// these keys, so styles saved by SetTenantAsync appear here only after InitializeAsync
        /// runs again.
        /// </summary>
        public Task<string> GetTenantStylesheetAsync()
        {
            // Get TenantStylesheet from memory
            return Task.FromResult(this.memoryStorage.Get<string>(CssKey));
        }

        public Task<bool> UseDarkColoredImagesAsync()
        {
            // Get darkColors setting from memory
            return Task.FromResult(this.memoryStorage.Get<bool>(UseDarkColoredImagesKey));

        }


        /// <summary>
        /// Sets a new tenant.
        /// </summary>
        /// <param name="newTenant">The ID of the new tenant.</param>
        public async Task<UpdateTenantResult> SetTenantAsync(string newTenant)
        {
            UpdateTenantResult result = await UpdateTenantStylesAsync(newTenant);
            // A failed fetch leaves the previously stored tenant selection unchanged.
            if (result == UpdateTenantResult.Success)
            {
                await this.localAppSettings.StoreSelectedTenantAsync(newTenant);
            }

            return result;
        }
        #endregion

        #region Private Methods

        private async Task<UpdateTenantResult> UpdateTenantStylesAsync(string tenant)
        {
            // The online status drives everything else. The server configuration is requested only
            // when the styles fetch succeeded.
            GetTenantStylesResponse stylesResponse = await onlineTenantProvider.GetTenantStylesAsync(tenant);
            if (stylesResponse.Status == UpdateTenantResult.Success)
            {
                await this.offlineTenantService.UpdateTenantStylesAsync(stylesResponse.Styles, await this.configurationProvider.GetConfigurationFromServerAsync(tenant));
            }

            // The online status is passed through unchanged. For any non-success status the
            // offline store is left as it was.
            return stylesResponse.Status;
        }
        #endregion
    }
}
