using System.Collections.Generic;
using System.Linq;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Bookshelf
{
    /// <summary>
    /// Wire form of a bookstem, a group of related books on the bookshelf.
    /// </summary>
    internal class BookstemDto
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public System.Guid Id { get; set; }
        /// <summary>
        /// Gets or sets the short name.
        /// </summary>
        /// <value>
        /// The short name.
        /// </value>
        public string ShortName { get; set; }
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title { get; set; }
        /// <summary>
        /// Gets or sets the learning objects.
        /// </summary>
        /// <value>
        /// The learning objects.
        /// </value>
        public IList<BookDto> Books { get; set; }

        /// <summary>
        /// Returns the data in this object as <see cref="Bookstem"/>.
        /// </summary>
        /// <returns>The data as a Bookstem</returns>
        public Bookstem ToBookstem()
        {
            // Books must not be null: Select on a null list throws. An empty list gives a bookstem
            // with no books. The order of the books is kept.
            return new Bookstem
            {
                Id = this.Id,
                ShortName = this.ShortName,
                Title = this.Title,
                Books = this.Books.Select(dto => dto.ToBook()).ToList()
            };
        }
    }
}
