/*
 * Loads and stores per-user settings through an offline provider keyed by the logged-in user's
 * name. Each call builds a fresh user context from the factory, so the user is read at call time.
 * Without a logged-in user, loading returns a new empty settings object and storing only logs a
 * warning, discarding the settings.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal class LocalUserSettingsService : ILocalUserSettingsService
    {
        private readonly IOfflineLocalUserSettingsProvider offlineLocalUserSettingsProvider;
        private readonly Func<UserContext> userContextFactory;
        private readonly ILogger logger;

        public LocalUserSettingsService(IOfflineLocalUserSettingsProvider offlineLocalUserSettingsProvider,
                                        Func<UserContext> userContextFactory,
                                        ILogger logger)
        {
            this.offlineLocalUserSettingsProvider = offlineLocalUserSettingsProvider;
            this.userContextFactory = userContextFactory;
            this.logger = logger;
        }

        public async Task<LocalUserSettings> LoadSettingsOrDefaultAsync()
        {
            var userContext = this.userContextFactory();

            LocalUserSettings result = null;

            // Only a logged-in user has a user name to key stored settings on; anyone else skips
            // the provider.
            if (userContext.IsLoggedInUser)
            {
                result = await this.offlineLocalUserSettingsProvider.LoadSettingsAsync(userContext.User.UserName).ConfigureAwait(false);
            }

            // A null from the provider (nothing saved for this user) also falls back to a new
            // object, so callers never receive null.
            return result ?? new LocalUserSettings();
        }

        public async Task StoreSettingsAsync(LocalUserSettings settings)
        {
            var userContext = this.userContextFactory();

            if (userContext.IsLoggedInUser)
            {
                await this.offlineLocalUserSettingsProvider.StoreSettingsAsync(userContext.User.UserName, settings).ConfigureAwait(false);
            }
            else
            {
                // The settings are dropped without an exception, so callers cannot tell from the
                // result that nothing was saved.
                this.logger.Warn("Saving LocalUserSettings when no user is Logged in");
            }
        }
    }
}
