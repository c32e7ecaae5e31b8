namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Xml.Linq;
    using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
    using Zenrizo.BRAVITOR.Clients.Core.Helpers;
    using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
    using Zenrizo.BRAVITOR.Clients.Core.MemoryStorage;
    using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
    using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
    using Zenrizo.BRAVITOR.Clients.Core.Storage;
    using Zenrizo.BRAVITOR.Common.Core.Crypto;
    internal class FileBookLoader : IBookLoader
    {
        #region Constants and Fields

        /// <summary>
        /// The maximum depth of navigation (e.g. chapter or subchapter) which will be loaded from toc.xml.
        /// </summary>
        private const int MaxNumberOfTocLevels = 2;

        /// <summary>
        /// This component helps to determine if a book was successfully downloaded and extracted or not.
        /// </summary>
        private readonly IBookIntegrityMarker bookIntegrityMarker;

        /// <summary>
        /// This component loads resource files such as toc.xml.
        /// </summary>
        private readonly IBookResourceLoader bookResourceLoader;

        /// <summary>
        /// This is a shared central memory storage.
        /// </summary>
        private readonly IMemoryStorage memoryStorage;

        /// <summary>
        /// This component provides access to the file system.
        /// </summary>
        private readonly IRepeatedFileSystemAccessProvider repeatedFileSystemAccessProvider;

        /// <summary>
        /// Storage settings (e.g. paths) for offline mode.
        /// </summary>
        private readonly IOfflineStorageConfiguration storageConfiguration;

        /// <summary>
        /// This component encrypts and decrypts the data of a book (e.g. html files).
        /// </summary>
        private readonly ISymmetricCrypter symmetricCrypter;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FileBookLoader"/> class.
        /// </summary>
        /// <param name="storageConfiguration">Storage settings (e.g. paths) for offline mode.</param>
        /// <param name="symmetricCrypter">This component encrypts and decrypts the data of a book (e.g. html files).</param>
        /// <param name="repeatedFileSystemAccessProvider">This component provides access to the file system.</param>
        /// <param name="bookResourceLoader">This component loads resource files such as toc.xml.</param>
        /// <param name="memoryStorage">This is a shared central memory storage.</param>
        /// <param name="bookIntegrityMarker">This component helps to determine if a book was successfully downloaded and extracted or not.</param>
        public FileBookLoader(IOfflineStorageConfiguration storageConfiguration,
                              ISymmetricCrypter symmetricCrypter,
                              IRepeatedFileSystemAccessProvider repeatedFileSystemAccessProvider,
                              IBookResourceLoader bookResourceLoader,
                              IMemoryStorage memoryStorage,
                              IBookIntegrityMarker bookIntegrityMarker)
        {
            this.storageConfiguration = storageConfiguration;
            this.symmetricCrypter = symmetricCrypter;
            this.repeatedFileSystemAccessProvider = repeatedFileSystemAccessProvider;
            this.bookResourceLoader = bookResourceLoader;
            this.memoryStorage = memoryStorage;
            this.bookIntegrityMarker = bookIntegrityMarker;
        }
        #endregion

        #region IBookLoader Members

        /// <summary>
        /// Checks whether the specified book already exists in persistend memory storage.
        /// Only checks for existance - file integrity is not checked.
        /// </summary>
        /// <param name="bookId">The id of the book.</param>
        /// <param name="version">The version of the book.</param>
        /// <returns>A <see cref="Task{Boolean}"/> with a value indicating whether book exists in persistent cache or not.</returns>
        public async Task<bool> BookExistsInPersistentCacheAsync(Guid bookId, short version)
        {
            // Both checks run one after the other and both always run. A folder without the
            // complete mark counts as missing, for example after an interrupted extraction.
            var bookFolderExists = await this.repeatedFileSystemAccessProvider.CheckDirectoryExistsAsync(this.storageConfiguration.GetStoragePathForBook(bookId, version));
            var bookIsExtractedCompletely = await this.bookIntegrityMarker.IsBookExtractedCompletelyAsync(bookId, version);
            return bookFolderExists && bookIsExtractedCompletely;
        }

        /// <summary>
        /// Parses the book which is stored in memory and returns <see cref="Book"/> object.
        /// </summary>
        /// <param name="bookId">The id of the book.</param>
        /// <param name="version">The version of the book.</param>
        /// <returns>Instance of <see cref="Book"/> which will be filled with all properties such as title, authors, chapters etc.</returns>
        public async Task<Book> GetBookAsync(Guid bookId, short version)
        {
            var metaDataDocument = await this.bookResourceLoader.GetMetaDataDocumentAsync(bookId, version);
            // Element returns null when there is no meta root, and then every lookup below throws.
            var rootElement = metaDataDocument.Element("meta");

            // This uses the same cached TOC as the chapter lookups, so the file is parsed once per
            // book and version.
            var tocDocument = await this.GetTocDocumentAsync(bookId, version);
            var tocElement = tocDocument.Element("toc");

            var chapters = this.GetChapters(tocElement, 1);

            // for owncontent the shortname is set to courseid
            var shortNameElement = rootElement.Element("shortname") ?? rootElement.Element("courseid");
            return new Book
            {
                Title = rootElement.Element("title").Value,
                Authors = rootElement.Element("authors").Elements("author").Select(authorElement => authorElement.Element("name").Value).ToList(),
                Id = new Guid(rootElement.Element("id").Value),
                Shortname = shortNameElement.Value,
                Chapters = chapters,
                Abstract = rootElement.Element("abstract").Value,
                BookVersion = Int16.Parse(rootElement.Element("update").Value),
            };
        }

        /// <summary>
        /// Gets the pure html content for the book.
        /// </summary>
        /// <param name="bookId">The id of the book.</param>
        /// <param name="version">The version of the book.</param>
        /// <param name="chapterNumber">The Id (number) of the chapter.</param>
        /// <param name="passPhrase">The key to decrypt the chapter html-data.</param>
        /// <returns>The html content of the chapter.</returns>
        public async Task<string> GetPureChapterHtmlAsync(Guid bookId, short version, int chapterNumber, byte[] passPhrase)
        {
            var chapterFilePaths = await this.GetChapterFilePaths(bookId, version);
            // Valid chapter numbers run from 1 to the number of top-level chapters. Zero, negative
            // and subchapter numbers all land here.
            if (!chapterFilePaths.ContainsKey(chapterNumber))
            {
                throw new ChapterNotFoundException(string.Format("No filepath was saved for chapter number '{0}' in book '{1}'", chapterNumber, bookId));
            }

            var pathToChapter = chapterFilePaths[chapterNumber];
            var pureHtml = await this.GetPureChapterHtmlAsync(bookId, version, passPhrase, pathToChapter);
            return pureHtml;
        }

        /// <summary>
        /// Gets the pure html for all chapters of given book.
        /// </summary>
        /// <param name="bookId">The id of the book.</param>
        /// <param name="version">The version of the book.</param>
        /// <param name="passPhrase">The key to decrypt the chapter html-data.</param>
        /// <returns>Dictionary in which each entry represents one chapter.<br />
        /// Key: Id of chapter.<br />
        /// Value: Html content of chapter.</returns>
        public async Task<Dictionary<int, string>> GetPureHtmlForAllChaptersAsync(Guid bookId, short version, byte[] passPhrase)
        {
            var chapterFilePaths = await this.GetChapterFilePaths(bookId, version);
            // The capacity is preset to the chapter count because exactly one entry is added per
            // chapter.
            var pureHtmlChapterDictionary = new Dictionary<int, string>(chapterFilePaths.Count());
            foreach (var chapterFilePath in chapterFilePaths)
            {
                // Chapters are read one after another. The first unreadable chapter aborts the
                // whole call, returns no partial dictionary and marks the book incomplete.
                var pureHtmlOfChapter = await this.GetPureChapterHtmlAsync(bookId, version, passPhrase, chapterFilePath.Value);
                pureHtmlChapterDictionary.Add(chapterFilePath.Key, pureHtmlOfChapter);
            }

            return pureHtmlChapterDictionary;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Generates a stream from a string.
        /// </summary>
        /// <param name="input">Value to be converted to stream.</param>
        /// <returns>Generated stream.</returns>
        private Stream GenerateStreamFromString(string input)
        {
            var stream = new MemoryStream();
            // The writer is not disposed, because disposing it would close the stream that is
            // returned. StreamWriter defaults to UTF-8 without a byte order mark.
            var writer = new StreamWriter(stream);
            writer.Write(input);
            writer.Flush();
            // The position is reset so that readers start at the beginning and do not see an empty
            // stream.
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Gets the file paths of all chapters from TOC document.
        /// </summary>
        /// <param name="bookId">The id of the book.</param>
        /// <param name="version">The version of the book.</param>
        /// <returns>Dictionary in which each entry represents one chapter.<br />
        /// Key: Number of chapter.<br />
        /// Value: Path to chapter's html file.</returns>
        private async Task<IDictionary<int, string>> GetChapterFilePaths(Guid bookId, short version)
        {
            var toc = await this.GetTocDocumentAsync(bookId, version);

            var tocElement = toc.Element("toc");
            // Only top-level chapter elements are indexed, numbered from 1 in document order.
            // Subchapters have no file path entry, so these keys match the ChapterNumber of
            // top-level chapters from GetChapters. A chapter without a path attribute throws here.
            var chapterPaths = tocElement.Elements("chapter").Select((chapterElement, index) => new KeyValuePair<int, string>(index + 1, chapterElement.Attribute("path").Value));

            // Keys come from the running index, so they are unique and ToDictionary cannot fail on
            // duplicates.
            var chapterPathsDictionary = chapterPaths.ToDictionary(pair => pair.Key, pair => pair.Value);
            return chapterPathsDictionary;
        }

        /// <summary>
        /// Recursive method to get all chapters out of toc.xml file.
        /// </summary>
        /// <param name="root">Root element of toc.xml document.</param>
        /// <param name="currentLevel">Current level of chapters.</param>
        /// <returns>List of chapters including subchapters.</returns>
        private List<Chapter> GetChapters(XElement root, int currentLevel)
        {
            return root.Elements("chapter").Select(
                (chapterElement, index) =>
                {
                    // Numbering restarts at 1 for each parent, so a subchapter number only
                    // identifies it relative to its parent chapter.
                    var chapterNumber = index + 1;
                    var path = chapterElement.Attribute("path").Value;
                    // LastIndexOf returns -1 when there is no '#', so the start index becomes 0
                    // and the whole path is kept. For example, "c1.html#s2" gives "s2" and
                    // "c1.html" gives "c1.html".
                    var navigationHash = path.Substring(path.LastIndexOf('#') + 1);
                    var chapter = new Chapter
                    {
                        Title = chapterElement.Attribute("name").Value,
                        NavigationHash = navigationHash,
                        ChapterNumber = chapterNumber
                    };
                    // Level 1 loads the children of each chapter as level 2. At level 2 no
                    // recursion happens and SubChapters is left unset, so deeper entries are
                    // dropped.
                    if (currentLevel < MaxNumberOfTocLevels)
                    {
                        chapter.SubChapters = this.GetChapters(chapterElement, currentLevel + 1);
                    }

                    return chapter;
                })
                .ToList();
        }

        /// <summary>
        /// Gets the pure html content for the chapter.
        /// </summary>
        /// <param name="bookId">The id of the book.</param>
        /// <param name="version">The version of the book.</param>
        /// <param name="passPhrase">The key to decrypt the chapter html-data.</param>
        /// <param name="pathToChapter">Path to the chapters html file.</param>
        /// <returns>The html content of the chapter.</returns>
        private async Task<string> GetPureChapterHtmlAsync(Guid bookId, short version, byte[] passPhrase, string pathToChapter)
        {
            // The exception is kept outside the catch block because C# 5 does not allow await
            // inside a catch. The marker call below must be awaited before the wrapped exception
            // is thrown.
            Exception caughtException;
            try
            {
                var pathToBook = this.storageConfiguration.GetStoragePathForBook(bookId, version);
                var encryptedBytes = await this.repeatedFileSystemAccessProvider.ReadAllBytesAsync(System.IO.Path.Combine(pathToBook, "html", pathToChapter));
                // ConfigureAwait(false) lets the rest of this method resume on a thread-pool
                // thread, not the captured context. Keep UI-bound work out of the code after this
                // line.
                var decryptedBytes = await this.symmetricCrypter.DecryptAsync(passPhrase, encryptedBytes).ConfigureAwait(false);
                var uncompressedBytes = await GZipCompressionHelper.DecompressContentAsync(decryptedBytes);
                return uncompressedBytes;
            }
            catch (Exception exception)
            {
                caughtException = exception;
            }

            // Clearing the complete mark makes BookExistsInPersistentCacheAsync return false for
            // this book and version from now on, so a chapter that cannot be read or decrypted
            // causes the whole book to be treated as incomplete.
            await this.bookIntegrityMarker.RemoveBookCompleteMarkAsync(bookId, version);
            throw new UnableToLoadChapterException(
                string.Format("Error occured by accessing chapter data - bookId: '{0}' version: '{1}' pathToChapter: '{2}'", bookId, version, pathToChapter),
                caughtException);
        }

        /// <summary>
        /// Gets the toc.xml document of the book.
        /// </summary>
        /// <param name="bookId">The id of the book.</param>
        /// <param name="version">The version of the book.</param>
        /// <returns>XDocument of toc.xml file.</returns>
        private async Task<XDocument> GetTocDocumentAsync(Guid bookId, short version)
        {
            // The key includes both id and version, so different versions of the same book never
            // share a cached TOC in the shared memory storage.
            var key = string.Format("TOC_{0}_{1}", bookId, version);
            var toc = this.memoryStorage.Get<XDocument>(key);
            // There is no locking, so two concurrent first calls may both load the TOC and both
            // call Add with the same key.
            if (toc == null)
            {
                toc = await this.bookResourceLoader.GetTocDocumentAsync(bookId, version);
                this.memoryStorage.Add(key, toc);
            }

            return toc;
        }
        #endregion
    }
}
