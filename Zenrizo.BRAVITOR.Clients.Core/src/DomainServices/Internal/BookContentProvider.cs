/*
 * Opens licensed books and serves their chapter HTML, coordinating license checks, a persistent
 * book cache, extraction of book files and loading of a book index. A book can be prepared from a
 * book id and version that must already be cached, or from a book file stream whose header
 * supplies the id and version and which is extracted into the cache when missing. Both preparation
 * paths check the license first, load the index, and return the book together with the version
 * flag from the license provider. Chapter requests then rely on the user context produced by the
 * injected factory.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo.Internal;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Common.Core.Bdb2FileHandling;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal class BookContentProvider : IBookContentProvider,IBookPreparator
    {   
        private readonly IBookExtractor bookExtractor;
        /// <summary>
        /// Invoked on every chapter request, so the user and book are read at call time rather than
        /// captured once.
        /// </summary>
        private readonly Func<UserContext> userContextFactory;
        private readonly IBookIndexCacher indexCacher;
       private readonly IBookLicenseProvider bookLicenseProvider;
        private readonly IBookLicenseValidator bookLicenseValidator;
        private readonly IBookLoader bookLoader;
        private readonly IBdb2HeaderHandler headerHandler;

        public BookContentProvider(IBookLicenseValidator bookLicenseValidator, IBookLoader bookLoader,
            IBdb2HeaderHandler headerHandler, IBookLicenseProvider bookLicenseProvider,
            IBookExtractor bookExtractor, Func<UserContext> userContextFactory, IBookIndexCacher indexCacher)
        {
            this.bookLicenseValidator = bookLicenseValidator;
            this.bookLoader = bookLoader;
            this.headerHandler = headerHandler;
            this.bookLicenseProvider = bookLicenseProvider;
            this.bookExtractor = bookExtractor;
            this.userContextFactory = userContextFactory;
            this.indexCacher = indexCacher;
        }

        public async Task<bool> CanLoadBookFromCacheAsync(Guid bookId, short version)
        {
            return await bookLoader.BookExistsInPersistentCacheAsync(bookId, version);
        }

        /// <summary>
        /// Throws a plain Exception when the context is not complete; otherwise it looks up the
        /// pass phrase for the current user and book and hands it, with the book's id and version,
        /// to the loader that returns the chapter HTML.
        /// </summary>
        public async Task<string> GetHtmlForChapterAsync(int chapterNumber)
        {
            var uc = userContextFactory();
            if (!uc.IsComplete)
            {
               throw new Exception("Cannot get Chapter content, when no book is loaded");
            }
          
            var passPhrase = await bookLicenseProvider.GetBookPassPhraseAsync(uc.User.UserName,uc.Book.Id);
            string decryptedChapterContent = await bookLoader.GetPureChapterHtmlAsync(uc.Book.Id,uc.Book.BookVersion, chapterNumber, passPhrase);
            string html = decryptedChapterContent;
            return html;
          
        }

        /// <summary>
        /// Only opens books that are already in the persistent cache: a missing book raises an
        /// exception here and is never extracted.
        /// </summary>
        public async Task<BookOpeningResult> PrepareBookAsync(string userName, Guid bookId, short version)
        {
            // The license check comes before any cache access, so an unlicensed user gets
            // UserHasNoLicenseException even for a cached book.
            await CheckLicenseAsync(bookId, userName);

            var bookExistsInPersistentCache = await bookLoader.BookExistsInPersistentCacheAsync(bookId, version).ConfigureAwait(false);
            if (!bookExistsInPersistentCache)
            {
                throw new Exception(string.Format("Trying to open a book from cache, which is not cached: bookId='{0}', version='{1}'", bookId, version));
            }
            // The boolean answer to whether this version matches the latest one is what becomes
            // LatestVersion in the result.
            var large = await bookLicenseProvider.UserBookVersionMatchesLatestVersionAsync(userName, bookId, version).ConfigureAwait(false);
            var book = await bookLoader.GetBookAsync(bookId,version).ConfigureAwait(false);
          
            await indexCacher.LoadIndexAsync(bookId, version).ConfigureAwait(false);
            return new BookOpeningResult
            {
                Version = version,
                LatestVersion = large,
                Book = book
            };
        }

        /// <summary>
        /// The id and version come from the stream's header rather than from the caller, and the
        /// same stream is later passed to the extractor.
        /// </summary>
        public async Task<BookOpeningResult> PrepareBookAsync(string userName, Stream bookFileStream, IProgress<int> progress)
        {
            VersionedBookId id = await GetBookVersionAsync(bookFileStream);
            var bookId = id.BookId;
            var bookVersion = id.Version;
            await CheckLicenseAsync(bookId, userName);
            var latestVersion = await bookLicenseProvider.UserBookVersionMatchesLatestVersionAsync(userName, bookId, bookVersion).ConfigureAwait(false);
            var bookExistsInPersistentCache = await bookLoader.BookExistsInPersistentCacheAsync(bookId,bookVersion).ConfigureAwait(false);
            // Extraction, and its pass phrase lookup, happen only on a cache miss; progress is
            // reported only through the extractor.
            if (!bookExistsInPersistentCache)
            {
                var passPhrase = await bookLicenseProvider.GetBookPassPhraseAsync(userName, bookId);
                await bookExtractor.ExtractBookAsync(bookId, bookVersion, bookFileStream, progress, passPhrase);
            }

            // This runs after the extraction step, so a freshly extracted book is already in the
            // cache when its index is loaded.
            await indexCacher.LoadIndexAsync(bookId, bookVersion).ConfigureAwait(false);

            var book = await bookLoader.GetBookAsync(bookId, bookVersion).ConfigureAwait(false);
            return new BookOpeningResult
                {
                    Version = bookVersion,
                    LatestVersion = latestVersion,
                    Book = book
                };
        }

        private async Task CheckLicenseAsync(Guid bookId, string userName)
        {
            var hasLicense = await bookLicenseValidator.UserHasValidLicenseForBookAsync(userName, bookId);
            if (!hasLicense)
            {
                // The exception carries the book id but not the user name.
                throw new UserHasNoLicenseException(bookId);
            }
        }

        private async Task<VersionedBookId> GetBookVersionAsync(Stream bookFileStream)
        {
            var header = await headerHandler.ReadHeaderInformationAsync(bookFileStream);
            // Only BookId and BookVersion are taken from the header into the returned pair.
            var versionId = new VersionedBookId { BookId = header.BookId, Version = header.BookVersion };
            return versionId;
        }
    }
}
