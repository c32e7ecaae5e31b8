/*
 * Loads book data by book id and version. GetBookAsync returns the Book. The chapter methods
 * return plain HTML for one chapter number, or for all chapters as a dictionary keyed by int, and
 * both need a passPhrase. BookExistsInPersistentCacheAsync checks whether the book is present.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IBookLoader
    {
        Task<Book> GetBookAsync(Guid bookId, short version);

        Task<string> GetPureChapterHtmlAsync(Guid bookId, short version, int chapterNumber, byte[] passPhrase);
        Task<Dictionary<int, string>> GetPureHtmlForAllChaptersAsync(Guid bookId, short version, byte[] passPhrase);

        Task<bool> BookExistsInPersistentCacheAsync(Guid bookId, short version);
    }
}
