using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Common.Core.BookContent;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    /// <summary>
    /// Reads the reading position from the server, then the local cache, then a default. Writes it
    /// to the server when logged in and always to the cache.
    /// </summary>
    internal class BookUserSettingsService : IBookUserSettingsService
    {
        #region Fields

        private readonly ILogger logger;
        private readonly Func<UserContext> userContextFactory;
        private readonly IOfflineBookUserSettingsProvider offlineBookUserSettingsProvider;
        private readonly IOnlineBookUserSettingsProvider onlineBookUserSettingsProvider;
        private readonly IServerConnectionStateManager serverConnectionStateManager;

        #endregion
        
        #region .ctor

        public BookUserSettingsService(IOnlineBookUserSettingsProvider onlineBookUserSettingsProvider, 
            IOfflineBookUserSettingsProvider offlineBookUserSettingsProvider,
            IServerConnectionStateManager serverConnectionStateManager,
            ILogger logger,
            Func<UserContext> userContextFactory)
        {
            this.onlineBookUserSettingsProvider = onlineBookUserSettingsProvider;
            this.offlineBookUserSettingsProvider = offlineBookUserSettingsProvider;
            this.serverConnectionStateManager = serverConnectionStateManager;
            this.logger = logger;
            this.userContextFactory = userContextFactory;
        }

        #endregion

        #region Implementation of IBookUserSettingsService

        /// <summary>
        /// Returns settings for last used book for current user.
        /// </summary>
        /// <returns>BookUserSettings or default settings are returned.</returns>
        public async Task<BookUserSettings> GetBookUserSettingsOrDefaultAsync()
        {
            // The context is taken fresh on every call, so user and book reflect the moment of the
            // call.
            var userContext = this.userContextFactory();

            // User, Book and ReadingPosition are dereferenced below, so an incomplete context must
            // return before that.
            if (!userContext.IsComplete)
            {
                this.logger.Warn("Calling GetBookUserSettingsOrDefaultAsync when UserContext.IsComplete = false");
                return this.GetDefaultBookUserSettings();
            }

            //User context knows current user and current book - this is all we need at this moment
            //try get from server and mark as currently used on server
            var bookUserSettings = await this.UpdateLocalBookUserSettingsAsync(userContext.User.UserName, userContext.Book.Id)
                .ConfigureAwait(false);

            // Null means either not logged in or the server had no settings for this book; both
            // cases fall through to the cache.
            if (bookUserSettings != null)
            {
                return bookUserSettings;
            }

            //offline - locally cached settings (UpdateLocalBookUserSettingsAsync caches settings retrieved from server)
            //or default settings
            return (await this.GetOfflineBookUserSettingsAsync(userContext.User.UserName, userContext.Book.Id)
                .ConfigureAwait(false)) ?? this.GetDefaultBookUserSettings();
        }

        private BookUserSettings GetDefaultBookUserSettings()
        {
            // Chapter 1 with an empty element id marks a book opened from its start.
            // CurrentVersion is left unset.
            return new BookUserSettings
            {
                ChapterNumber = 1,
                CurrentElementId = BravitorId.Empty,
                CurrentlyReading = true,
            };
        }

        /// <summary>
        /// Saves BookUserSettings based on current context - current user and book
        /// and reading position.
        /// Managers call this method only when they are sure that context is complete - that is all necessary
        /// data are available.
        /// </summary>
        public async Task SaveBookUserSettingsAsync()
        {
            var userContext = this.userContextFactory();

            // Returning here drops the save silently apart from the warning; the caller gets a
            // completed task.
            if (!userContext.IsComplete)
            {
                //Make sure managers call this only when context is complete.
                this.logger.Warn("Calling SaveBookUserSettingsAsync when UserContext.IsComplete = false");
                return;
            }

            // CurrentlyReading is always true, so saving also marks this book as the one being
            // read.
            var bookUserSettings = new BookUserSettings
            {
                ChapterNumber = userContext.ReadingPosition.ChapterNumber,
                CurrentElementId = userContext.ReadingPosition.TopMostElementId,
                CurrentVersion = userContext.Book.BookVersion,
                CurrentlyReading = true,
            };

            // A null element means nothing is saved at all, neither on the server nor in the local
            // cache, so the previously cached position stays in effect.
            if (bookUserSettings.CurrentElementId == null)
            {
                //Because book has reference (optional) for BookUserSettings in DB we cannot save settings
                //with current element set to null
                //Log for debugging. Sometimes in debug sessions it could happen that settings are not saved.
                //Be prepared for this situation server-wise. Although for releases it should not happen unless some stupid bug.
                this.logger.Warn("Calling SaveBookUserSettingsAsync when CurrentElementId = null -> settings not saved");
                return;
            }

            //save on server first if we are online
            if (this.serverConnectionStateManager.LoggedInToServer)
            {
                // A server failure is only logged so that the local save below still runs. A
                // failure of the local save is not caught and reaches the caller.
                try
                {
                    await
                        this.onlineBookUserSettingsProvider.UpdateBookUserSettingsAsync(userContext.Book.Id,
                            bookUserSettings).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    //this should not happen at this point. Warn and proceed to local saving
                    this.logger.Warn("Could not save BookUserSettings on server. " + ex.Message);
                }
            }

            // The local cache is written on every save, even after the server save succeeded, so
            // that a later offline open returns this same position.
            await
                this.offlineBookUserSettingsProvider.SaveOfflineBookUserSettingsAsync(
                    userContext.User.UserName, userContext.Book.Id, bookUserSettings).ConfigureAwait(false);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Checks if server is accessible:
        /// - if it is then tries to retrieve settings from server and updates locally that it is last read
        /// - if retrieving was successfull then they are cached locally
        /// - if retrieving was successfull then settings are returned
        /// - if server is not accessible or retrieving was not successfull null is returned
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="bookId"></param>
        /// <returns></returns>
        private async Task<BookUserSettings> UpdateLocalBookUserSettingsAsync(string userName, Guid bookId)
        {
            //user context should already have book loaded to get book id

            if (!this.serverConnectionStateManager.LoggedInToServer)
            {
                return null;
            }

            // A failure of the server call is only logged and null is returned, so the caller of
            // GetBookUserSettingsOrDefaultAsync falls back to the local cache.
            BookUserSettings bookUserSettings;
            try
            {
                bookUserSettings = await this.onlineBookUserSettingsProvider.GetBookUserSettingsAsync(bookId)
                    .ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                this.logger.Warn("Could not get BookUserSettings from server. " + ex.Message);
                return null;
            }

            // Only non-null settings overwrite the cache. If the server returns nothing, the older
            // cached entry stays and is used by the offline fallback.
            if (bookUserSettings != null)
            {
                //try to save locally to cache
                await
                    this.offlineBookUserSettingsProvider.SaveOfflineBookUserSettingsAsync(userName,
                        bookId, bookUserSettings).ConfigureAwait(false);
            }

            return bookUserSettings;
        }

        /// <summary>
        /// Returns null when nothing is cached for this user and book. The caller then uses the
        /// default.
        /// </summary>
        private Task<BookUserSettings> GetOfflineBookUserSettingsAsync(string userName, Guid bookId)
        {
            return this.offlineBookUserSettingsProvider.GetOfflineBookUserSettingsAsync(userName, bookId);
        }

        #endregion
    }
}
