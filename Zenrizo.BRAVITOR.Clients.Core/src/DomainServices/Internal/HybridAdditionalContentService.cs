/*
 * Serves a book's additional files from local storage and refreshes that storage from the online
 * source. Each call builds a fresh user context from the factory and returns null or does nothing
 * unless that context is complete. Reading touches only the offline provider, keyed by user name
 * and book id. Updating fetches by book id online and saves the result offline under the same user
 * and book, so a read reflects the latest update.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal class HybridAdditionalContentService : IAdditionalContentProvider, IAdditionalContentUpdater
    {
        private readonly IOfflineAdditionalContentProvider offlineAdditionalContentProvider;
        /// <summary>
        /// Invoked on every call, so a change of user or book shows up on the next call.
        /// </summary>
        private readonly Func<UserContext> userContextFactory;
        private readonly IOnlineAdditionalContentProvider onlineAdditionalContentProvider;

        public HybridAdditionalContentService(IOnlineAdditionalContentProvider onlineAdditionalContentProvider, IOfflineAdditionalContentProvider offlineAdditionalContentProvider, Func<UserContext> userContextFactory)
        {
            this.onlineAdditionalContentProvider = onlineAdditionalContentProvider;
            this.offlineAdditionalContentProvider = offlineAdditionalContentProvider;
            this.userContextFactory = userContextFactory;
        }

        public async Task<IList<AdditionalFile>> GetAdditionalContentAsync()
        { 
            var userContext = userContextFactory();
            // An incomplete context yields null, not an empty list.
            return userContext.IsComplete
                ? await offlineAdditionalContentProvider.GetAdditionalContentAsync(userContext.User.UserName, userContext.Book.Id)
                : null;
        }

        public async Task UpdateAdditionalContentAsync()
        {
            var userContext = userContextFactory();
            if (!userContext.IsComplete)
                return;

            var additionalContent = await onlineAdditionalContentProvider.GetAdditionalContentAsync(userContext.Book.Id);

            // A null online result leaves the stored content as it was.
            if (additionalContent != null)
                await offlineAdditionalContentProvider.SaveAdditionalContentAsync(userContext.User.UserName, userContext.Book.Id, additionalContent);
        }
    }
}
