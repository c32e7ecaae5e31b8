/*
 * Keeps AdditionalFile lists for offline use, keyed by user name and book id, by passing each load
 * and save straight to the injected storage. No caching or merging happens here, so a load returns
 * whatever the storage holds for that pair.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal
{
    using Models.BookInfo;
    using Storage.Internal;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Interfaces;

    internal class OfflineAdditionalContentProvider : IOfflineAdditionalContentProvider
    {
        private readonly IUserBookSpecificDataStorage<IList<AdditionalFile>> storage;

        public OfflineAdditionalContentProvider(IUserBookSpecificDataStorage<IList<AdditionalFile>> storage)
        {
            this.storage = storage;
        }

        public async Task<IList<AdditionalFile>> GetAdditionalContentAsync(string userName, Guid bookId)
        {
            // The storage result is returned as is, without a null check or filtering, and the
            // await has no ConfigureAwait(false).
            IList<AdditionalFile> downloadedAdditionalFiles =
                await this.storage.LoadAsync(userName, bookId);

            return downloadedAdditionalFiles;
        }

        public async Task SaveAdditionalContentAsync(string userName, Guid bookId, IList<AdditionalFile> additionalContent)
        {
            await this.storage.SaveAsync(userName, bookId, additionalContent);
        }
    }
}
