/*
 * Packs a set of named input streams into a book file and unpacks one again. A book file is a
 * header written by the injected IBdb2HeaderHandler, followed by a ZIP archive. CreateBdb2File
 * writes the header and then stores each input uncompressed as a ZIP entry. ExtractBdb2FileAsync
 * skips the header and reads the archive with SharpCompress. For each entry it checks the name,
 * asks the caller's factory for a destination stream, copies the data and reports progress as a
 * percentage. The header handler's HeaderLength must match what WriteHeader writes, or extraction
 * will start reading at the wrong offset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Common.Core.Bdb2FileHandling;
using SharpCompress.Archives;
using SharpCompress.Readers;

namespace Zenrizo.BRAVITOR.Common.Infrastructure
{
    public class Bdb2FileCompressor : IBdb2FileCompressor
    {
        /// <summary>
        /// Shared by both directions: it writes the header on create and gives the number of bytes
        /// to skip on extract.
        /// </summary>
        private readonly IBdb2HeaderHandler bdb2HeaderHandler;

        public Bdb2FileCompressor(IBdb2HeaderHandler bdb2HeaderHandler)
        {
            this.bdb2HeaderHandler = bdb2HeaderHandler;
        }

        public void CreateBdb2File(
            IEnumerable<string> inputFileNames,
            Func<string, Stream> inputStreamFactory,
            Stream outputStream,
            Guid bookId,
            short bookVersion)
        {
            // The header must come first, because the ZIP data is written right after it on the
            // same stream.
            bdb2HeaderHandler.WriteHeader(outputStream, bookId, bookVersion);
            // The last argument, leaveOpen true, keeps outputStream open after the archive is
            // disposed, so the caller still owns it.
            using (var zipArchive = new ZipArchive(outputStream, ZipArchiveMode.Create, true))
            {
                foreach (var inputFileName in inputFileNames)
                {
                    // Entries are stored without compression, and each entry name is the input
                    // file name as given.
                    var entry = zipArchive.CreateEntry(inputFileName, CompressionLevel.NoCompression);
                    using (var destinationStream = entry.Open())
                    {
                        // The factory is called once per name, and each source stream is disposed
                        // right after its copy.
                        using (var sourceStream = inputStreamFactory(inputFileName))
                        {
                            sourceStream.CopyTo(destinationStream);
                        }
                    }
                }
            }
        }

        public async Task ExtractBdb2FileAsync(
            Stream inputStream,
            Guid bookId,
            short bookVersion,
            Func<string, Guid, short, Task<OutputStream>> outputStreamFactory,
            IProgress<int> progress)
        {
            // The input stream must support seeking; the archive is read from just past the
            // header.
            inputStream.Seek(bdb2HeaderHandler.HeaderLength, SeekOrigin.Begin);

            // LeaveStreamOpen keeps the caller's inputStream alive after the archive is disposed.
            using (var archive = ArchiveFactory.Open(inputStream, new ReaderOptions { LeaveStreamOpen = true }))
            {
                var currentIndex = 0;
                // The entries are counted once before the loop so that count can be used as the
                // divisor for progress.
                var entryCount = archive.Entries.Count();
                foreach (var entry in archive.Entries)
                {
                    // The name is checked before any output stream is requested, so a rejected
                    // entry creates no file and stops the whole extraction.
                    if (!IsRelativePathWithinRoot(entry.Key))
                    {
                        throw new InvalidOperationException(string.Format("Archive entry '{0}' points outside the book folder.", entry.Key));
                    }

                    using (var entryStream = entry.OpenEntryStream())
                    {
                        var destinationStream = await outputStreamFactory(entry.Key, bookId, bookVersion);
                        try
                        {
                            await entryStream.CopyToAsync(destinationStream.Stream);
                            await destinationStream.Stream.FlushAsync();
                        }
                        finally
                        {
                            // The factory decides who owns the stream: it is disposed here only
                            // when CloseAfterWriting is set, and otherwise the factory's owner
                            // must dispose it.
                            if (destinationStream.CloseAfterWriting)
                            {
                                destinationStream.Stream.Dispose();
                            }
                        }
                    }

                    NotifyOfProgress(progress, entryCount, ++currentIndex);
                }
            }
        }

        /// <summary>
        /// Tracks folder depth across segments split on '/' or '\'. For "a/../../b": a gives 1, ..
        /// gives 0, .. gives -1, so the result is false. "a/./b/../c" stays at 0 or above and is
        /// accepted. Empty segments and "." do not change the depth. An empty or null path is
        /// accepted. Leading slashes and any ':' are rejected outright.
        /// </summary>
        private static bool IsRelativePathWithinRoot(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return true;
            }

            if (path.StartsWith("/") || path.StartsWith("\\") || path.Contains(":"))
            {
                return false;
            }

            var depth = 0;
            foreach (var segment in path.Split('/', '\\'))
            {
                if (segment == "..")
                {
                    if (--depth < 0)
                    {
                        return false;
                    }
                }
                else if (segment.Length > 0 && segment != ".")
                {
                    depth++;
                }
            }

            return true;
        }

        private void NotifyOfProgress(IProgress<int> progress, int entryCount, int currentIndex)
        {
            if (progress != null)
            {
                // This uses integer division, so with 3 entries it reports 33, 66 and 100. It is
                // only called after at least one entry has been handled, so entryCount is at least
                // 1.
                var percentage = currentIndex * 100 / entryCount;
                progress.Report(percentage);
            }
        }
    }
}
