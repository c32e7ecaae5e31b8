using System.Collections.Generic;
using System.Linq;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Bookshelf
{
    /// <summary>
    /// Wire form of a bookshelf category, which holds bookstems.
    /// </summary>
    internal class CategoryDto
    {
        /// <summary>
        /// The id of a category.
        /// </summary>
        public System.Guid CategoryId { get; set; }

        /// <summary>
        /// The name of a category.
        /// </summary>
        public string CategoryName { get; set; }

        /// <summary>
        /// A list of bookstems contained in this category.
        /// </summary>
        public IList<BookstemDto> Bookstems { get; set; }

        /// <summary>
        /// Creates an instance of <see cref="Category"/> using the data contained in this DTO.
        /// </summary>
        /// <returns>The category the DTO represents.</returns>
        public Category ToCategory()
        {
            // Bookstems must not be null, or Select throws. Each entry is converted in turn, and
            // so is every book inside it.
            return new Category
            {
                Bookstems = Bookstems.Select(dto => dto.ToBookstem()).ToList(),
                CategoryId = CategoryId,
                CategoryName = CategoryName
            };
        }
    }
}
