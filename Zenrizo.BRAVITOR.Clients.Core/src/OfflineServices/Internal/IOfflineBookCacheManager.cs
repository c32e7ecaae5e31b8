/*
 * Reports the book count and size in megabytes of the offline book cache. It can also delete a
 * given number of last-accessed books, with an optional book id to exclude.
 */
using System;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces
{
    internal interface IOfflineBookCacheManager
    {
        Task DeleteLastAccessedBooksFromCacheAsync(int deleteCount, Guid? excludeBookId);
        Task<int> GetCurrentBookCountAsync();
        Task<double> GetCurrentSizeMegabytesAsync();
    }
}
