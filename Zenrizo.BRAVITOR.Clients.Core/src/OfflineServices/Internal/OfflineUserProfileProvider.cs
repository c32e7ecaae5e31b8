/*
 * Stores and loads a user's profile through a per-user data storage, keyed by user name: a profile
 * saved with SaveOfflineUserProfileAsync is read back by passing the same name to
 * GetOfflineUserProfileAsync.
 */
using System.Threading.Tasks;

using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;
using Zenrizo.BRAVITOR.Common.Core;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal {

    /// <summary>
    /// Offline service for user profile.
    /// </summary>
    internal class OfflineUserProfileProvider : IOfflineUserProfileProvider {

        private readonly IUserSpecificDataStorage<UserProfile> storage;

        public OfflineUserProfileProvider(IUserSpecificDataStorage<UserProfile> storage) {
            this.storage = storage;
        }

        public async Task<UserProfile> GetOfflineUserProfileAsync(string userName) {
            UserProfile profile = await storage.LoadAsync(userName).ConfigureAwait(false);
            return profile;
        }

        public async Task SaveOfflineUserProfileAsync(UserProfile profile) {
            // The profile's own UserName is the storage key, so a profile is found again only
            // through that exact name; a null profile throws before storage is called.
            await storage.SaveAsync(profile.UserName, profile).ConfigureAwait(false);
        }
    }
}
