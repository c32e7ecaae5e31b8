using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    /// <summary>
    /// Takes the profile from the server while logged in and caches it locally; otherwise, or when
    /// the server gives none, the cached profile is returned.
    /// </summary>
    internal class UserProfileProvider : IUserProfileProvider
    {
        private readonly IOfflineUserProfileProvider offlineUserProfileProvider;
        private readonly Func<IOnlineUserProfileProvider> onlineUserProfileProviderFactory;
        private readonly IServerConnectionStateManager serverConnectionStateManager;

        public UserProfileProvider(Func<IOnlineUserProfileProvider> onlineUserProfileProviderFactory, IOfflineUserProfileProvider offlineUserProfileProvider, IServerConnectionStateManager serverConnectionStateManager)
        {
            this.onlineUserProfileProviderFactory = onlineUserProfileProviderFactory;
            this.offlineUserProfileProvider = offlineUserProfileProvider;
            this.serverConnectionStateManager = serverConnectionStateManager;
        }

        public async Task<UserProfile> GetUserProfileAsync(string userName)
        {
            return await this.UpdateLocalUserProfileAsync().ConfigureAwait(false)
                ?? await this.offlineUserProfileProvider.GetOfflineUserProfileAsync(userName).ConfigureAwait(false);
        }

        public async Task UpdateUserProfileAsync()
        {
            await this.UpdateLocalUserProfileAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Gives null when not logged in to the server or when the server gives no profile; only a
        /// received profile overwrites the cached one.
        /// </summary>
        private async Task<UserProfile> UpdateLocalUserProfileAsync()
        {
            if (!this.serverConnectionStateManager.LoggedInToServer)
            {
                return null;
            }

            var userProfile = await this.onlineUserProfileProviderFactory().GetUserProfileAsync().ConfigureAwait(false);
            if (userProfile != null)
            {
                await this.offlineUserProfileProvider.SaveOfflineUserProfileAsync(userProfile).ConfigureAwait(false);
            }

            return userProfile;
        }
    }
}
