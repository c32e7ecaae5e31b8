using System;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Annotations
{
    /// <summary>
    /// Asks for every annotation visible on one book.
    /// </summary>
    internal class GetAnnotationsRequest
    {
        /// <summary>
        /// The id of the activated book.
        /// </summary>
        public Guid BookId { get; set; }
    }
}
