/*
 * Reads and writes a book's thumbnail image bytes as a file, one file per book id. Both methods
 * build their path through the same helper, so a thumbnail saved for an id is loaded from the same
 * location. The folder and the per-book file name both come from the storage configuration.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.Storage;
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal
{
    internal class OfflineThumbnailProvider : IOfflineThumbnailProvider
    {
        private readonly IFileDataStorage storage;
        private readonly IOfflineStorageConfiguration configuration;

        public OfflineThumbnailProvider(IFileDataStorage storage, IOfflineStorageConfiguration configuration)
        {
            this.storage = storage;
            this.configuration = configuration;
        }

        /// <summary>
        /// <see cref="IOfflineThumbnailProvider"/>
        /// </summary>
        public async Task<byte[]> GetThumbnail(Guid bookId)
        {
            return await storage.LoadAsync(GetStorageFilePath(bookId)).ConfigureAwait(false);
        }

        /// <summary>
        /// <see cref="IOfflineThumbnailProvider"/>
        /// </summary>
        public async Task SaveThumbnailAsync(Guid bookId, byte[] imageBytes)
        {
            await storage.SaveAsync(GetStorageFilePath(bookId), imageBytes);
        }

        /// <summary>
        /// Both load and save depend on this, so changing it moves every existing thumbnail out of
        /// reach.
        /// </summary>
        private string GetStorageFilePath(Guid bookId) 
        {
            // If the configured file name is a rooted path, Path.Combine returns it alone and the
            // thumbnail folder is ignored.
            return Path.Combine(configuration.StoragePathForAllThumbnails, configuration.GetFileNameForThumbnail(bookId));
        }
    }
}
