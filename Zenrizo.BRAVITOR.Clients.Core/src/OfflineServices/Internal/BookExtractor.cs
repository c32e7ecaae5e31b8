/*
 * Unpacks a book archive into its per-book storage directory, routing each entry by its name.
 * ExtractBookAsync clears any earlier copy and its completion mark, then has the compressor
 * request one output stream per entry from GetOutputStreamForExtractionAsync. HTML and TOC entries
 * are buffered in memory and other entries are written straight to disk. After extraction the
 * buffers are written to files, passed to the index cacher, and the book is marked complete. The
 * buffers are disposed and cleared whether or not this succeeds; since they are instance fields,
 * overlapping extractions on one instance would share them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Common.Core.Bdb2FileHandling;
using Zenrizo.BRAVITOR.Clients.Core.Helpers;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.Storage;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal
{
    internal class BookExtractor : IBookExtractor
    {
        private readonly IBdb2FileCompressor bdb2FileCompressor;
        private readonly IBookIndexCacher bookIndexCacher;
        private readonly IBookIntegrityMarker bookIntegrityMarker;
        private readonly IOfflineStorageConfiguration offlineStorageConfiguration;
        private readonly IProfiler profiler;
        private readonly IRepeatedFileSystemAccessProvider repeatedFileSystemAccessProvider;
        /// <summary>
        /// Keyed by the entry name as it appears in the archive; Dictionary.Add throws if two
        /// entries have the same name.
        /// </summary>
        private readonly Dictionary<string, MemoryStream> htmlOutputStreams = new Dictionary<string, MemoryStream>();

        /// <summary>
        /// Holds the TOC entry's name and buffer; it stays default, with a null key and value,
        /// until a TOC entry is seen.
        /// </summary>
        private KeyValuePair<string, Stream> tocOutputStream;

        public BookExtractor(IRepeatedFileSystemAccessProvider repeatedFileSystemAccessProvider, IOfflineStorageConfiguration offlineStorageConfiguration, IBdb2FileCompressor bdb2FileCompressor, IBookIntegrityMarker bookIntegrityMarker, IProfiler profiler,IBookIndexCacher  bookIndexCacher)
        {
            this.repeatedFileSystemAccessProvider = repeatedFileSystemAccessProvider;
            this.offlineStorageConfiguration      = offlineStorageConfiguration;
            this.bdb2FileCompressor               = bdb2FileCompressor;
            this.bookIntegrityMarker              = bookIntegrityMarker;
            this.profiler                         = profiler;
            this.bookIndexCacher                  = bookIndexCacher;
        }

        public async Task ExtractBookAsync(Guid bookId, short version, Stream bookFileStream, IProgress<int> progress, byte[] passPhrase)
        {
            await profiler.MeasureAndLogAsync("book extraction", async () =>
            {
                try
                {
                    // The old directory goes first so stale files cannot mix with new entries. The
                    // mark is removed so an interrupted run is not taken as complete.
                    await repeatedFileSystemAccessProvider.DeleteDirectoryAsync(offlineStorageConfiguration.GetStoragePathForBook(bookId, version)).ConfigureAwait(false);
                    await bookIntegrityMarker.RemoveBookCompleteMarkAsync(bookId, version);

                    await bdb2FileCompressor.ExtractBdb2FileAsync(bookFileStream, bookId, version, GetOutputStreamForExtractionAsync, progress).ConfigureAwait(false);

                    var bookStorageDirectory = this.offlineStorageConfiguration.GetStoragePathForBook(bookId, version);
                    foreach (var htmlOutputStream in htmlOutputStreams)
                    {
                        var storageFilePath = CombineWithinDirectory(bookStorageDirectory, htmlOutputStream.Key);
                        await StoreStreamToFilesystemAsync(storageFilePath, htmlOutputStream.Value);
                    }

                    // If no TOC entry was found, the key is null and CombineWithinDirectory
                    // throws, so the book is not marked complete.
                    await StoreStreamToFilesystemAsync(CombineWithinDirectory(bookStorageDirectory, tocOutputStream.Key), tocOutputStream.Value);
                    await bookIndexCacher.CreateBookIndexAsync(bookId, version, passPhrase, this.htmlOutputStreams, this.tocOutputStream.Value);
                    // Marking comes last, so an exception in any earlier step leaves the book
                    // unmarked.
                    await bookIntegrityMarker.MarkExtractedBookAsCompletelyAsync(bookId, version).ConfigureAwait(false);
                }
                finally
                {
                    // Runs on both success and failure, so buffers from one call never carry over
                    // into the next.
                    this.CleanupStreams();
                }
            });
        }

        private static bool IsHtmlFile(string fileName)
        {
            // Both checks are needed because "x.html" does not end with "htm". Case is ignored, so
            // "ch1.HTML" matches.
            return fileName.EndsWith("htm", StringComparison.OrdinalIgnoreCase) || fileName.EndsWith("html", StringComparison.OrdinalIgnoreCase);
        }

        private static string CombineWithinDirectory(string directory, string fileName)
        {
            // Empty and rooted names are rejected, because Path.Combine would otherwise drop the
            // storage directory in favour of a rooted name.
            if (string.IsNullOrEmpty(fileName) || Path.IsPathRooted(fileName))
            {
                throw new InvalidOperationException("Invalid entry name in book file: " + fileName);
            }

            // Splits on both separator kinds and rejects any parent segment, even one padded with
            // spaces. For example, "a/../../x" yields "..", which throws instead of escaping the
            // book directory.
            foreach (var segment in fileName.Split('\\', '/'))
            {
                if (segment.Trim() == "..")
                {
                    throw new InvalidOperationException("Invalid entry name in book file: " + fileName);
                }
            }

            return Path.Combine(directory, fileName);
        }

        private static bool IsTocfile(string fileName)
        {
            // Only the backslash form matches. An entry named "meta/toc.xml" is not buffered as
            // the TOC and goes to disk like any other file.
            return fileName.EndsWith("meta\\toc.xml", StringComparison.OrdinalIgnoreCase);
        }

        private async Task StoreStreamToFilesystemAsync(string filePath, Stream outputstream)
        {
            using (var fileOutputStream = await repeatedFileSystemAccessProvider.CreateOutputStreamAsync(filePath).ConfigureAwait(false))
            {
                // Rewinds the buffer, because writing during extraction left its position at the
                // end.
                outputstream.Position = 0;
                await outputstream.CopyToAsync(fileOutputStream).ConfigureAwait(false);
                await fileOutputStream.FlushAsync().ConfigureAwait(false);
            }
        }

        private void CleanupStreams()
        {
            if (this.tocOutputStream.Value != null)
            {
                this.tocOutputStream.Value.Dispose();
            }

            // Resets the field so the next run starts with no TOC.
            this.tocOutputStream = default(KeyValuePair<string, Stream>);

            foreach (var htmlOutputStream in this.htmlOutputStreams)
            {
                if (htmlOutputStream.Value != null)
                {
                    htmlOutputStream.Value.Dispose();
                }
            }

            this.htmlOutputStreams.Clear();
        }

        private async Task<OutputStream> GetOutputStreamForExtractionAsync(string fileName, Guid bookId, short bookVersion)
        {
            var storageDirectory = this.offlineStorageConfiguration.GetStoragePathForBook(bookId, bookVersion);
            // The name is validated even for entries that will be buffered, so an invalid name
            // fails while extracting rather than later when stored.
            var filePath = CombineWithinDirectory(storageDirectory, fileName);

            if (IsHtmlFile(fileName))
            {
                var htmlStream = new MemoryStream();
                this.htmlOutputStreams.Add(fileName, htmlStream);

                // Not closed after writing, because the buffer is read again when it is stored and
                // indexed.
                var outputStream = new OutputStream { CloseAfterWriting = false, Stream = htmlStream };
                return outputStream;
            }

            if (IsTocfile(fileName))
            {
                var tocStream = new MemoryStream();
                this.tocOutputStream = new KeyValuePair<string, Stream>(fileName, tocStream);

                var outputStream = new OutputStream { CloseAfterWriting = false, Stream = tocStream };
                return outputStream;
            }

            var fileOutputStream = await repeatedFileSystemAccessProvider.CreateOutputStreamAsync(filePath).ConfigureAwait(false);
            // Disk streams are closed after writing, because nothing here keeps a reference to
            // them.
            return new OutputStream { CloseAfterWriting = true, Stream = fileOutputStream };
        }
    }
}
