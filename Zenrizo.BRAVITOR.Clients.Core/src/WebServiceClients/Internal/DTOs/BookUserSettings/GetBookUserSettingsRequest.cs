using System;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.BookUserSettings
{
    /// <summary>
    /// Asks for the stored reading position of one book.
    /// </summary>
    internal class GetBookUserSettingsRequest
    {
        /// <summary>
        /// The id of the activated book.
        /// </summary>
        public Guid BookId { get; set; }
    }
}
