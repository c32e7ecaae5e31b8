/*
 * Declares chapter HTML lookup by chapter number and a cache-availability check for a book id and
 * version.
 */
using System;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface IBookContentProvider
    {
        Task<string> GetHtmlForChapterAsync(int chapterNumber);

        Task<bool> CanLoadBookFromCacheAsync(Guid bookId, short version);
    }
}
