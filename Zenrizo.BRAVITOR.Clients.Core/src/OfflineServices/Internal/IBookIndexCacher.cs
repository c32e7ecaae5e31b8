/*
 * Search index contract for one book version, keyed by book id and version. CreateBookIndexAsync
 * builds an index from string-keyed HTML streams, a toc stream and a passPhrase. LoadIndexAsync
 * loads an index, and GetBookSearchIndex returns one synchronously.
 */
using Zenrizo.BRAVITOR.Common.Core.Search.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal
{
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification = "To be serialized")]
    internal interface IBookIndexCacher
    {
        BookSearchIndex GetBookSearchIndex(Guid bookId, short bookVersion);
        Task CreateBookIndexAsync(Guid bookId, short bookVersion, byte[] passPhrase, IDictionary<string, MemoryStream> htmlStreams, Stream tocStream);
        Task LoadIndexAsync(Guid bookId, short bookVersion);
    }
}
