using System;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Bookshelf
{
    /// <summary>
    /// Wire form of one book on the bookshelf.
    /// </summary>
    internal class BookDto
    {
        /// <summary>
        /// Returns the data in this object as <see cref="BookshelfBook"/>
        /// </summary>
        /// <returns>The data as book</returns>
        public BookshelfBook ToBook()
        {
            // The thumbnail value is passed on unchanged as ThumbnailUrl, even though the DTO
            // holds a pattern rather than a finished link.
            return new BookshelfBook
            {
                Id = this.Id,
                ShortName = this.ShortName,
                Title = this.Title,
                ThumbnailUrl = this.ThumbnailUrlPattern,
                OfflineBookUrl = this.OfflineBookUrl
                
            };
        }

        /// <summary>
        /// The id of a book.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// A short descriptive name of a book.
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// A learning object or its bookstem.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Pattern for the link to thumbnail image.
        /// </summary>
        public string ThumbnailUrlPattern { get; set; }

        /// <summary>
        /// Link to offline book
        /// </summary>
        public string OfflineBookUrl { get; set; }
    }
}
