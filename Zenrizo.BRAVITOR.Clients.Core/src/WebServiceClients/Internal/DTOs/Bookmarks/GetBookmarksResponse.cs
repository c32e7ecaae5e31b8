using System;
using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Bookmarks
{
    /// <summary>
    /// The user's bookmarks on one book, with the server timestamp of the last save.
    /// </summary>
    internal class GetBookmarksResponse
    {
        /// <summary>
        /// The list of saved bookmarks for the current user on the server
        /// </summary>
        public IEnumerable<BookmarkDTO> ReadingUserBookmarks { get; set; }

        /// <summary>
        /// The server timestamp of the last save to the server.
        /// </summary>
        public DateTime ServerTimeStamp { get; set; }

        /// <summary>
        /// The requested Books Id
        /// </summary>
        public Guid BookId { get; set; }

        /// <summary>
        /// The used user's id
        /// </summary>
        public Guid UserId { get; set; }
    }
}
