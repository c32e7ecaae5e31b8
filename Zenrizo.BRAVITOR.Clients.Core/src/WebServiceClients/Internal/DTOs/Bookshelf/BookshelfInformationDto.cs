using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Bookshelf
{
    /// <summary>
    /// The bookshelf as a list of categories.
    /// </summary>
    internal class BookshelfInformationDto
    {
        /// <summary>
        /// The categories on the bookshelf.
        /// </summary>
        public IList<CategoryDto> Categories { get; set; }
    }
}
