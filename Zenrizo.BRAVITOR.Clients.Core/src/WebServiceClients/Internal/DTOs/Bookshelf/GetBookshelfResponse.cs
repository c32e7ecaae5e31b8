namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Bookshelf
{
    /// <summary>
    /// Bookshelf reply. Callers must handle a null UserBookshelfInformation, which means the server
    /// hit an error.
    /// </summary>
    internal class GetBookshelfResponse
    {
        /// <summary>
        /// The user's bookshelf information.
        /// Is <code>null</code> if an error occoured while retrieving the project data.
        /// </summary>
        public BookshelfInformationDto UserBookshelfInformation { get; set; }
    }
}
