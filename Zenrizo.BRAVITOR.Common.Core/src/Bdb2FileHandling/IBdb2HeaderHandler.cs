/*
 * Contract for writing a book id and version header into a stream and reading header information
 * back from one; HeaderLength gives the header's size.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Common.Core.Bdb2FileHandling
{
    public interface IBdb2HeaderHandler
    {
        void WriteHeader(Stream tempStream, Guid bookId, short bookVersion);

        Task<Bdb2HeaderInformation> ReadHeaderInformationAsync(Stream bdb2FileStream);

        int HeaderLength { get; }
    }
}
