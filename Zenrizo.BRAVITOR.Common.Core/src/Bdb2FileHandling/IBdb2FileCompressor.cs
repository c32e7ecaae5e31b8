/*
 * Contract for packing named input files into one stream that carries a book id and version, and
 * for extracting such a stream asynchronously. During extraction a factory is asked for each
 * output target by name, book id and version, and progress is reported as an integer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Common.Core.AdditionalContent;

namespace Zenrizo.BRAVITOR.Common.Core.Bdb2FileHandling
{
    public interface IBdb2FileCompressor
    {
        void CreateBdb2File(IEnumerable<string> inputFileNames, Func<string, Stream> inputStreamFactory, Stream outputStream,
            Guid bookId, short bookVersion);

        Task ExtractBdb2FileAsync(Stream inputStream, Guid bookId, short bookVersion,
            Func<string, Guid, short, Task<OutputStream>> outputStreamFactory, IProgress<int> progress);
    }
}
