/*
 * Builds, saves and loads a search index for one book version, and keeps the latest one in memory.
 * CreateBookIndexAsync reads the TOC to find the chapters in order, decrypts and decompresses each
 * chapter's HTML, indexes the chapters, caches the result and writes it to the book's index path.
 * LoadIndexAsync reads that file into the cache unless the same book and version are already
 * cached. GetBookSearchIndex returns the cached index only when its key matches, so one of the
 * other two methods must run first for that book. Only one index is held at a time, and loading or
 * creating another replaces it.
 */
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
using Zenrizo.BRAVITOR.Clients.Core.Helpers;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Storage;
using Zenrizo.BRAVITOR.Common.Core.Crypto;
using Zenrizo.BRAVITOR.Common.Core.Search;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal
{
    internal class BookIndexCacher : IBookIndexCacher
    {
        private readonly IRepeatedFileSystemAccessProvider fileSystemAccessProvider;
        private readonly IBookIndexSerializer serializer;
        private readonly IOfflineStorageConfiguration storageConfiguration;
        private readonly ISymmetricCrypter symmetricCrypter;
        private readonly IProfiler profiler;
        /// <summary>
        /// The key is the book id text followed by the version, for example the GUID string
        /// followed by "3". The default pair has a null key, which means nothing is loaded yet.
        /// </summary>
        private KeyValuePair<string, BookSearchIndex> bookSearchIndex;

        public BookIndexCacher(
            IBookIndexSerializer serializer,
            IRepeatedFileSystemAccessProvider fileSystemAccessProvider,
            IOfflineStorageConfiguration storageConfiguration,
            ISymmetricCrypter symmetricCrypter,
            IProfiler profiler)
        {
            this.serializer = serializer;
            this.fileSystemAccessProvider = fileSystemAccessProvider;
            this.storageConfiguration = storageConfiguration;
            this.symmetricCrypter = symmetricCrypter;
            this.profiler = profiler;
        }

        public BookSearchIndex GetBookSearchIndex(Guid bookId, short bookVersion)
        {
            // A key for a different book or version counts the same as an empty cache.
            if (string.IsNullOrEmpty(bookSearchIndex.Key) || !bookSearchIndex.Key.Equals(bookId + bookVersion.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidBookIndexingState("The book index has to be loaded before it can be used");
            }
            return bookSearchIndex.Value;
        }

        public async Task CreateBookIndexAsync(Guid bookId, short bookVersion, byte[] passPhrase, IDictionary<string, MemoryStream> htmlStreams, Stream tocStream)
        {
            await profiler.MeasureAndLogAsync("Create book index", () => Task.Run(async () =>
            {
                var chapterContents = await GetChapterContents(passPhrase, htmlStreams, tocStream).ConfigureAwait(false);
                var indexer = new Indexer(chapterContents);
                // The cache is set before the file is written, so if the write fails the new index
                // is still held in memory.
                bookSearchIndex = new KeyValuePair<string, BookSearchIndex>(bookId + bookVersion.ToString(), indexer.CreateIndex());
                var path = Path.Combine(storageConfiguration.GetStoragePathForBookIndex(bookId, bookVersion));
                using (var stream = await fileSystemAccessProvider.CreateOutputStreamAsync(path).ConfigureAwait(false))
                {
                    serializer.Serialize(stream, bookSearchIndex.Value);
                }
            }));
        }

        public async Task LoadIndexAsync(Guid bookId, short bookVersion)
        {
            // A matching key skips the file read and leaves the cached index in place.
            if (!string.IsNullOrEmpty(bookSearchIndex.Key) && bookSearchIndex.Key.Equals(bookId + bookVersion.ToString()))
            {
                return;
            }
            await profiler.MeasureAndLogAsync("Load book index", () => Task.Run(async () =>
            {
                var path = Path.Combine(storageConfiguration.GetStoragePathForBookIndex(bookId, bookVersion));
                using (var stream = await fileSystemAccessProvider.GetReadyOnlyFileStreamAsync(path).ConfigureAwait(false))
                {
                    // Replaces whatever index was cached before.
                    bookSearchIndex = new KeyValuePair<string, BookSearchIndex>(bookId + bookVersion.ToString(), serializer.Deserialize(stream));
                }
            }));
        }

        /// <summary>
        /// Returns the chapters in TOC order, numbered from 1. Any TOC entry without a matching
        /// stream stops the whole build.
        /// </summary>
        private async Task<IEnumerable<ChapterData>> GetChapterContents(byte[] passPhrase, IDictionary<string, MemoryStream> chapterStreams, Stream tocStream)
        {
            var chapterFileNames = GetChapterFileNames(tocStream);
            var chapterContents = new List<ChapterData>();
            foreach (var chapterFile in chapterFileNames)
            {
                // The TOC path may have an anchor, so "ch1.html#sec2" becomes "html\ch1.html" to
                // match the dictionary keys. Entries that share a file but have different anchors
                // each add that file again.
                var filePath = "html\\" + GetFileNameFromPath(chapterFile.Value);

                MemoryStream chapterStream;
                if (!chapterStreams.TryGetValue(filePath, out chapterStream))
                {
                    throw new InvalidBookIndexingState("chapter content stream missing for file: " + filePath);
                }

                chapterStream.Position = 0;
                // Stored chapters are gzip-compressed HTML that was then encrypted, so they are
                // decrypted first and decompressed second.
                var decryptedContent = await symmetricCrypter.DecryptAsync(passPhrase, chapterStream.ToArray()).ConfigureAwait(false);
                var text = await GZipCompressionHelper.DecompressContentAsync(decryptedContent).ConfigureAwait(false);
                chapterContents.Add(new ChapterData() { ChapterNumber = chapterFile.Key, Html = text });
            }

            return chapterContents;
        }

        /// <summary>
        /// Returns the text before the first '#', or the whole path if there is none.
        /// </summary>
        private string GetFileNameFromPath(string path)
        {
            if (path.IndexOf("#") == -1)
            {
                return path;
            }
            return path.Substring(0, path.IndexOf("#"));
        }

        private IDictionary<int, string> GetChapterFileNames(Stream tocStream)
        {
            if (tocStream == null)
            {
                throw new InvalidBookIndexingState("Cannot determine chapters without TOC stream");
            }
            // Rewinds the stream so parsing starts at the beginning, even if the caller has
            // already read it.
            tocStream.Position = 0;
            var xdoc = XDocument.Load(tocStream);
            var tocRoot = xdoc.Element("toc");
            // Expects a root element named toc with chapter children that carry a path attribute.
            // The chapter numbers come from document order, so duplicate paths still get separate
            // keys.
            return tocRoot.Elements("chapter").Select((chapterElement, index) => new KeyValuePair<int, string>(index + 1, chapterElement.Attribute("path").Value)).ToDictionary(pair => pair.Key, pair => pair.Value);
        }
    }
}
