/*
 * Records which versions of which books have been fully extracted, as a list of book id and
 * version pairs kept in application-specific storage. Each public method loads the whole list,
 * checks or edits it in memory, and saves the whole list back only when it changed. A book's
 * versions are marked separately, since every match needs both the id and the version.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
    using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;
    using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
    using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;
    using BookId = System.Guid;

    internal class BookIntegrityMarker : IBookIntegrityMarker
    {
        private readonly IApplicationSpecificDataStorage<IList<ExtractedBookId>> extractedBookMarksStorage;
        private readonly ILogger logger;

        public BookIntegrityMarker(IApplicationSpecificDataStorage<IList<ExtractedBookId>> extractedBookMarksStorage, ILogger logger)
        {
            this.extractedBookMarksStorage = extractedBookMarksStorage;
            this.logger = logger;
        }

        /// <summary>
        /// Returns true only when an entry matches both id and version, so another version of the
        /// same book gives false.
        /// </summary>
        public async Task<bool> IsBookExtractedCompletelyAsync(BookId bookId, short version)
        {
            var extractedBookIds = await this.GetCurrentDataOrEmptyListAsync();
            return extractedBookIds.Any(x => x.BookId == bookId && x.Version == version);
        }

        public async Task MarkExtractedBookAsCompletelyAsync(BookId bookId, short version)
        {
            var extractedBookIds = await this.GetCurrentDataOrEmptyListAsync();
            // A duplicate mark is logged as an error instead of thrown, and nothing is saved, so
            // this method never adds a second entry for the same pair.
            if (extractedBookIds.Any(x => x.BookId == bookId && x.Version == version))
            {
                this.logger.Error(new InvalidOperationException("Marking book as extracted correctly, but the book is already marked as extracted."));
                return;
            }

            extractedBookIds.Add(new ExtractedBookId { BookId = bookId, Version = version });
            await this.extractedBookMarksStorage.SaveAsync(extractedBookIds);
        }

        public async Task RemoveBookCompleteMarkAsync(BookId bookId, short version)
        {
            var extractedBookIds = await this.GetCurrentDataOrEmptyListAsync();
            // Only the first matching entry is removed; when none matches, nothing is saved.
            var extractedBookId = extractedBookIds.FirstOrDefault(x => x.BookId == bookId && x.Version == version);
            if (extractedBookId != null)
            {
                extractedBookIds.Remove(extractedBookId);
                await this.extractedBookMarksStorage.SaveAsync(extractedBookIds);
            }
        }

        private async Task<IList<ExtractedBookId>> GetCurrentDataOrEmptyListAsync()
        {
            var extractedBookIds = await this.extractedBookMarksStorage.LoadAsync();
            // A null result from storage becomes a new empty list, which callers can add to and
            // then save.
            return extractedBookIds ?? new List<ExtractedBookId>();
        }
    }
}
