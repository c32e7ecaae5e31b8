/*
 * Keeps app-wide settings (selected language, selected tenant and per-book access times) in a
 * storage abstraction. Each store method reloads the current settings, or builds defaults if
 * nothing is stored, changes one value and saves the whole object back, so every update is a
 * read-modify-write with no locking between concurrent calls. Defaults come from the language and
 * tenant providers.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Localization;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Tenants;
using Zenrizo.BRAVITOR.Clients.Core.Tenants.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal class LocalApplicationSettingsService : ILocalApplicationSettingsService, IBookAccessTimesSaver
    {
        private readonly IDefaultLanguageProvider defaultLanguageProvider;
        private readonly Func<UserContext> userContextFactory;
        private readonly ILogger logger;
        private readonly IApplicationSpecificDataStorage<LocalApplicationSettings> storage;
        private readonly IDefaultTenantProvider fallbackTenantProvider;

        public LocalApplicationSettingsService(IApplicationSpecificDataStorage<LocalApplicationSettings> storage,
                                               ILogger logger,
                                               IDefaultLanguageProvider defaultLanguageProvider,
                                               Func<UserContext> userContextFactory,
                                               IDefaultTenantProvider fallbackTenantProvider)
        {
            this.storage = storage;
            this.logger = logger;
            this.defaultLanguageProvider = defaultLanguageProvider;
            this.userContextFactory = userContextFactory;
            this.fallbackTenantProvider = fallbackTenantProvider;
        }

        public async Task<LocalApplicationSettings> LoadSettingsOrDefaultAsync()
        {
            // A null from storage means nothing has been saved yet, so a default object is built;
            // it is not persisted until one of the store methods saves it.
            var settings = await this.storage.LoadAsync().ConfigureAwait(false) ?? GetDefault();
            return settings;
        }

        public async Task StoreCurrentBookAccessTimeAsync()
        {
            var userContext = this.userContextFactory();
            // An incomplete context has no open book to key on, so the method logs a warning and
            // returns without reading or writing storage.
            if (!userContext.IsComplete)
            {
                this.logger.Warn("Storing StoreCurrentBookAccessTimeAsync but no book is currently open");
                return;
            }

            var bookId = userContext.Book.Id;

            // Reloading first keeps the language, tenant and other books' times already stored,
            // since the whole object is written back.
            var settings = await LoadSettingsOrDefaultAsync();
            // The book id is stored as its string form, and the time is UTC, not local time.
            settings.SetBookAccessTime(bookId.ToString(), DateTime.UtcNow);
            await StoreSettingsAsync(settings);
        }

        public async Task StoreSelectedLanguageIsoCodeAsync(string isoCode)
        {
            var settings = await LoadSettingsOrDefaultAsync();
            settings.SelectedLanguageIsoCode = isoCode;

            await StoreSettingsAsync(settings);
        }

        public async Task StoreSelectedTenantAsync(string tenant)
        {
            var settings = await LoadSettingsOrDefaultAsync();
            settings.SelectedTenant = tenant;

            await StoreSettingsAsync(settings);
        }

        /// <summary>
        /// Runs on every load that finds nothing stored, so both providers are queried again each
        /// time rather than once.
        /// </summary>
        private LocalApplicationSettings GetDefault()
        {
            return new LocalApplicationSettings
            {
                SelectedLanguageIsoCode = this.defaultLanguageProvider.GetDefaultLanguageIsoCode(),
                SelectedTenant = this.fallbackTenantProvider.GetTenant()
            };
        }

        private async Task StoreSettingsAsync(LocalApplicationSettings settings)
        {
            await this.storage.SaveAsync(settings).ConfigureAwait(false);
        }
    }
}
