/*
 * Declares per-user license queries: listing BookLicenseInfo entries, fetching a book's pass
 * phrase as raw bytes, and checking whether a given book version matches the latest version.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal interface IBookLicenseProvider
    {
        Task<IList<BookLicenseInfo>> GetBookLicensesAsync(string userName);

        Task<byte[]> GetBookPassPhraseAsync(string userName, Guid bookId);

        Task<bool> UserBookVersionMatchesLatestVersionAsync(string userName, Guid bookId, short version);
    }
}
