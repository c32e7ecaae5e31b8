/*
 * Extracts a book file stream for a book id and version, using a passPhrase and reporting progress
 * as integers.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading.Tasks;


namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces
{
    internal interface IBookExtractor
    {
        Task ExtractBookAsync(Guid bookId, short version, Stream bookFileStream, IProgress<int> progress, byte[] passPhrase);
    }
}
