namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Bookmarks
{
    /// <summary>
    /// Carries one bookmark to save. Deletions are sent as a bookmark with IsDeleted set.
    /// </summary>
    internal class SaveBookmarkRequest
    {
        /// <summary>
        /// Gets or sets the bookmark to save on the server
        /// </summary>
        /// <value>
        /// The bookmark to update.
        /// </value>
        public BookmarkDTO ChangedBookmark { get; set; }
    }
}
