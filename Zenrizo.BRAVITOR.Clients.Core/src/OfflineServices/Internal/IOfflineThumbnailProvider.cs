/*
 * Saves a book's thumbnail image bytes by book id and reads them back asynchronously.
 */
using System;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces
{
    internal interface IOfflineThumbnailProvider
    {
        Task<Byte[]> GetThumbnail(Guid bookId);
        Task SaveThumbnailAsync(Guid bookId, byte[] imageBytes);
    }
}
