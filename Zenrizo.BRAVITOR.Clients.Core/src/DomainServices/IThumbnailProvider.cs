/*
 * Declares retrieval of thumbnail bytes by book id and URL. The overload that takes a
 * ThumbnailSize supersedes GetThumbnail, which is marked obsolete.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface IThumbnailProvider
    {
        [Obsolete("Use GetThumbnailAsync instead")]
        Task<byte[]> GetThumbnail(Guid bookId,string url);
        Task<byte[]> GetThumbnailAsync(Guid bookId, string url, ThumbnailSize size);
    }
}
