using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal
{
    /// <summary>
    /// provides settings stored per user for a specific book offline 
    /// </summary>
    internal class OfflineBookUserSettingsProvider : IOfflineBookUserSettingsProvider
    {
        /// <summary>
        /// Every load and save goes through this storage, so the provider keeps no copy of the
        /// settings and each call sees what the storage holds at that moment.
        /// </summary>
        private readonly IUserBookSpecificDataStorage<BookUserSettings> storage;


        public OfflineBookUserSettingsProvider(IUserBookSpecificDataStorage<BookUserSettings> storage)
        {
            this.storage = storage;
        }

        #region IOfflineBookUserSettingsProvider implementation

        /// <summary>
        /// gets specific user book settings data stored while working offline
        /// </summary>
        /// <param name="userName">user name</param>
        /// <param name="bookId">book Identifier</param>
        /// <returns>Task to wait for the asynchronous operation to finish containing the book settings</returns>
        public async Task<BookUserSettings> GetOfflineBookUserSettingsAsync(string userName, Guid bookId)
        {
            // ConfigureAwait(false) lets the rest run without returning to the caller's context,
            // so a UI thread that blocks on this task cannot deadlock it; the loaded value is
            // passed back unchanged.
            return await this.storage.LoadAsync(userName, bookId).ConfigureAwait(false);
        }

        /// <summary>
        /// stores user book specific settings while working offline
        /// </summary>
        /// <param name="userName">user name</param>
        /// <param name="bookId">book Identifier</param>
        /// <param name="settings">settings to store</param>
        /// <returns>Task to wait for the asynchronous operation to finish</returns>
        public async Task SaveOfflineBookUserSettingsAsync(string userName, Guid bookId, BookUserSettings settings)
        {
            // The settings are stored under the pair of user name and book id, so the same book
            // keeps separate settings for each user.
            await this.storage.SaveAsync(userName, bookId, settings).ConfigureAwait(false);
        }

        #endregion
    }
}
