/*
 * Supplies application configuration by choosing among offline storage, the online service and
 * built-in defaults, and keeps the chosen ConfigurationData in memory storage under one key.
 * LoadConfigurationAsync is meant to run first: it initializes the tenant provider, tries offline,
 * then online, then defaults, caches the result and writes non-default data back to offline
 * storage. UpdateConfigurationAsync later refreshes from the server only. It replaces the cached
 * and offline copies on success, and it deletes the offline copy when the server raises
 * NoServiceForThisClientException. Every typed getter reads through GetConfigurationFromCache,
 * which falls back to defaults before any load has cached data.
 */
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.MemoryStorage;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.Tenants;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal class HybridConfigurationProvider : IConfigurationProvider, IInternalConfigurationProvider
    {
        /// <summary>
        /// Single key shared by loading, updating and cache reads; changing it in only one place
        /// would make the getters miss stored data.
        /// </summary>
        private const string ConfigurationCacheKey = "config";
        private readonly IDefaultConfigurationProvider defaultConfigurationProvider;
        private readonly DiscoveryServiceConfiguration discoveryServiceConfiguration;
        private readonly ILogger logger;
        private readonly IMemoryStorage memoryStorage;
        private readonly IOfflineConfigurationProvider offlineConfigurationProvider;
        private readonly IOnlineConfigurationProvider onlineConfigurationProvider;
        private readonly MemoryCachedTenantProvider tenantProvider;

        public HybridConfigurationProvider(
            IOnlineConfigurationProvider onlineConfigurationProvider,
            IMemoryStorage memoryStorage,
            IOfflineConfigurationProvider offlineConfigurationProvider,
            DiscoveryServiceConfiguration discoveryServiceConfiguration,
            ILogger logger,
            IDefaultConfigurationProvider defaultConfigurationProvider,
            MemoryCachedTenantProvider tenantProvider)
        {
            this.onlineConfigurationProvider = onlineConfigurationProvider;
            this.memoryStorage = memoryStorage;
            this.offlineConfigurationProvider = offlineConfigurationProvider;
            this.discoveryServiceConfiguration = discoveryServiceConfiguration;
            this.logger = logger;
            this.defaultConfigurationProvider = defaultConfigurationProvider;
            this.tenantProvider = tenantProvider;
        }

        public LoggingConfiguration GetLoggingConfiguration()
        {
            // Each getter call reads the cache again, so calls after an update see the new data,
            // while section objects callers already hold stay as they were.
            return this.GetConfigurationFromCache().LoggingConfiguration;
        }

        public OnlineReaderUrlConfiguration GetOnlineReaderUrlConfiguration()
        {
            return this.GetConfigurationFromCache().OnlineReaderUrlConfiguration;
        }

        public TimerConfiguration GetTimerConfiguration()
        {
            return this.GetConfigurationFromCache().TimerConfiguration;
        }

        public WebServiceConfiguration GetWebServiceConfiguration()
        {
            return this.GetConfigurationFromCache().WebServiceConfiguration;
        }

        public SearchConfiguration GetSearchConfiguration()
        {
            return this.GetConfigurationFromCache().SearchConfiguration;
        }

        public FeatureToggleConfiguration GetFeatureToggleConfiguration()
        {
            return this.GetConfigurationFromCache().FeatureToggleConfiguration;
        }

        /// <summary>
        /// Loads configuration from local offline storage if possible, if not from online storage, if not from default (which is not stored)
        /// Loaded configuration is cached in memory for quick access.
        /// </summary>
        public async Task LoadConfigurationAsync()
        {
            // The tenant is cached first, because every request, the configuration request too,
            // sends it.
            await this.tenantProvider.InitializeAsync().ConfigureAwait(false);
            // A stored offline copy takes priority over the server; a read failure is logged and
            // becomes null, so control falls through to the server request.
            ConfigurationData configuration = await this.GetConfigurationFromOfflineStorageAsync().ConfigureAwait(false);
            bool usesDefaults = false;
            if (configuration == null)
            {
                // This returns null on ordinary failures but rethrows
                // NoServiceForThisClientException, which is not caught here and leaves
                // LoadConfigurationAsync before anything is cached or saved.
                configuration = await this.GetConfigurationFromServerAsync().ConfigureAwait(false);
                if (configuration == null)
                {
                    // Marks that neither source produced data, so the defaults are cached but not
                    // persisted below.
                    usesDefaults = true;
                    configuration = this.defaultConfigurationProvider.GetDefaultConfiguration();
                }
            }
            // Caching happens before the save, so getters use this configuration even if writing
            // to local storage fails.
            this.memoryStorage.AddOrUpdate(ConfigurationCacheKey, configuration);
            if (usesDefaults)
            {
                // Defaults are kept out of offline storage, so the next load again tries offline
                // storage and then the server instead of reusing defaults.
                return;
            }
            try
            {
                // The configuration chosen above is written unless it came from the built-in
                // defaults.
                await this.offlineConfigurationProvider.SaveOfflineConfigurationDataAsync(configuration)
                    .ConfigureAwait(false);
            }
            catch (System.Exception ex)
            {
                // A failed save is only logged; the cached configuration stays in use for this
                // session.
                this.logger.Error("Error while saving configuration to local storage", ex);
            }
        }

        /// <summary>
        /// Requests configuration from server.
        /// If it succeeds, save it to cache and offline storage
        /// </summary>
        public async Task UpdateConfigurationAsync()
        {
            ConfigurationData configuration = null;
            // Records the no-service case so the offline copy can be removed after the try/catch
            // completes.
            bool serviceIsNotAvailable = false;

            try
            {
                configuration = await this.GetConfigurationFromServerAsync().ConfigureAwait(false);
            }
            catch (NoServiceForThisClientException ex)
            {
                serviceIsNotAvailable = true;
                this.logger.Error("Error while updating configuration.", ex);
            }

            if (serviceIsNotAvailable)
            {
                // Deleting the offline copy stops the next LoadConfigurationAsync from reusing it.
                // Configuration is still null here, so the in-memory cache keeps its previous
                // value.
                await this.offlineConfigurationProvider.RemoveOfflineConfigurationDataAsync().ConfigureAwait(false);
            }

            // Null means either the server request failed or the service was unavailable; in both
            // cases the cache and offline storage are left unchanged.
            if (configuration != null)
            {
                this.memoryStorage.AddOrUpdate(ConfigurationCacheKey, configuration);
                try
                {
                    await this.offlineConfigurationProvider.SaveOfflineConfigurationDataAsync(configuration)
                        .ConfigureAwait(false);
                }
                catch (System.Exception ex)
                {
                    this.logger.Error("Error while saving configuration to local storage", ex);
                }
            }
        }

        /// <summary>
        /// Requests configuration from server.
        /// </summary>
        /// <returns>Retrieved configuration if succeeded of null if failed</returns>
        /// <exception cref="NoServiceForThisClientException"></exception>
        public async Task<ConfigurationData> GetConfigurationFromServerAsync(string tenantId = null)
        {
            ConfigurationData configuration = null;

            try
            {
                // The tenantId argument is passed through unchanged; the callers in this class
                // omit it, so null is sent.
                configuration = await this.onlineConfigurationProvider.GetConfigurationAsync(
                        this.discoveryServiceConfiguration.DiscoveryServiceUrl, tenantId)
                    .ConfigureAwait(false);
            }
            catch (NoServiceForThisClientException)
            {
                // Rethrown unchanged so callers can tell the no-service case apart from other
                // failures, which are logged and turned into a null result below.
                throw;
            }
            catch (System.Exception ex)
            {
                this.logger.Error("Online configuration loading failed", ex);
            }

            return configuration;
        }

        /// <summary>
        /// Retrieves memory cached configuration. Default configuration is returned if this method is called too early.
        /// </summary>
        ConfigurationData GetConfigurationFromCache()
        {
            // A null result means nothing has been cached yet, for example because
            // LoadConfigurationAsync has not run or has not finished.
            var configurationData = this.memoryStorage.Get<ConfigurationData>(ConfigurationCacheKey);
            if (configurationData == null)
            {
                this.logger.Warn("Configuration was accessed too early, default values are returned.");
                // The default configuration is not written to the cache, so every early access
                // logs this warning and asks the default provider again.
                configurationData = this.defaultConfigurationProvider.GetDefaultConfiguration();
            }

            return configurationData;
        }

        private async Task<ConfigurationData> GetConfigurationFromOfflineStorageAsync()
        {
            ConfigurationData configuration = null;
            try
            {
                // Any exception from reading local storage is logged and treated as missing data,
                // so loading can still continue with the server.
                configuration = await this.offlineConfigurationProvider.GetOfflineConfigurationDataAsync()
                    .ConfigureAwait(false);
            }
            catch (System.Exception ex)
            {
                this.logger.Error("Offline configuration loading failed", ex);
            }

            return configuration;
        }
    }
}
