/*
 * Declares cache queries for size in megabytes and book count, and deletion of a given number of
 * last-accessed books.
 */
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface IBookCacheManager
    {
        Task DeleteLastAccessedBooksFromCacheAsync(int numberOfBooksToDelete);
        Task<double> GetCurrentSizeMegabytesAsync();
        Task<int> GetCurrentBookCountAsync();
    }
}
