/*
 * Serves book thumbnails from the offline store first, and only on a miss downloads one and saves
 * it offline so that later requests for the same book avoid the network. The offline store is
 * keyed by book id alone, so a stored thumbnail is returned whatever size is asked for.
 */
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal class HybridThumbnailProvider : IThumbnailProvider
    {
        private readonly IOfflineThumbnailProvider offlineThumbnailProvider;
        private readonly IOnlineThumbnailProvider onlineThumbnailProvider;

        public HybridThumbnailProvider(IOfflineThumbnailProvider offlineThumbnailProvider, IOnlineThumbnailProvider onlineThumbnailProvider)
        {
            this.offlineThumbnailProvider = offlineThumbnailProvider;
            this.onlineThumbnailProvider = onlineThumbnailProvider;
        }

        public async Task<byte[]> GetThumbnailAsync(Guid bookId, string url, ThumbnailSize size) {
            byte[] imageData = await this.offlineThumbnailProvider.GetThumbnail(bookId);
            if (imageData == null)
            {
                // The url is a format template: for example, ThumbnailSize.Large fills its {0}
                // placeholder with "large".
                var thumbnailUrl = string.Format(url, size.ToString().ToLower());
                imageData = await this.onlineThumbnailProvider.GetThumbnail(thumbnailUrl);

                // Failed downloads are not stored, so the next call tries the network again.
                if (imageData != null) {
                    await this.offlineThumbnailProvider.SaveThumbnailAsync(bookId, imageData);
                }
            }

            return imageData;
        }

        /// <summary>
        /// Always asks for the Large size.
        /// </summary>
        public async Task<byte[]> GetThumbnail(Guid bookId, string url)
        {
            var imageData = await this.GetThumbnailAsync(bookId, url, ThumbnailSize.Large);
            return imageData;
        }
    }
}
