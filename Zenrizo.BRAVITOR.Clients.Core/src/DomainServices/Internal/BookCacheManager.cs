/*
 * Exposes the offline book cache to domain code: size and count queries pass straight through,
 * while deletion also sends the current user's book id along with the requested count.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal class BookCacheManager : IBookCacheManager
    {
        private readonly IOfflineBookCacheManager offlineBookCacheManager;
        /// <summary>
        /// Called on each deletion rather than once, so the context reflects the user's state at
        /// the time of the call.
        /// </summary>
        private readonly Func<UserContext> userContextFactory;

        public BookCacheManager(IOfflineBookCacheManager offlineBookCacheManager, Func<UserContext> userContextFactory)
        {
            this.offlineBookCacheManager = offlineBookCacheManager;
            this.userContextFactory = userContextFactory;
        }

        public async Task DeleteLastAccessedBooksFromCacheAsync(int numberOfBooksToDelete)
        {
            // Stays null when there is no context or it is incomplete, so no book id is sent.
            Guid? currentBookId = null;
            var userContext = userContextFactory();
            if (userContext != null && userContext.IsComplete)
            {
                currentBookId = userContextFactory().Book.Id;
            }

            // Example: asking for 3 books while book X is open passes (3, X.Id).
            await offlineBookCacheManager.DeleteLastAccessedBooksFromCacheAsync(numberOfBooksToDelete, currentBookId);
        }

        public async Task<double> GetCurrentSizeMegabytesAsync()
        {
            double currentSize = await offlineBookCacheManager.GetCurrentSizeMegabytesAsync();
            return currentSize;
        }

        public async Task<int> GetCurrentBookCountAsync()
        {
            int currentBookCount = await offlineBookCacheManager.GetCurrentBookCountAsync();
            return currentBookCount;
        }
    }
}
