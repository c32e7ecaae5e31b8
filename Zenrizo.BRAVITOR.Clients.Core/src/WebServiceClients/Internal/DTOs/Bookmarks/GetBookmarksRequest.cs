using System;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Bookmarks
{
    /// <summary>
    /// Asks for the user's bookmarks on one book.
    /// </summary>
    internal class GetBookmarksRequest
    {
        /// <summary>
        /// The id of the activated book.
        /// </summary>
        public Guid BookId { get; set; }
    }
}
