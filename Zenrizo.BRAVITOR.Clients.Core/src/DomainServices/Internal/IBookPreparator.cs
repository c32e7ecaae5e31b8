/*
 * Declares preparing a book for a user, either from a file stream with integer progress reporting
 * or from a book id and version. Both overloads yield a BookOpeningResult.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Messages;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal interface IBookPreparator
    {
        Task<BookOpeningResult> PrepareBookAsync(string userName, Stream bookFileStream, IProgress<int> progress);

        Task<BookOpeningResult> PrepareBookAsync(string userName, Guid bookId, short version);
    }
}
