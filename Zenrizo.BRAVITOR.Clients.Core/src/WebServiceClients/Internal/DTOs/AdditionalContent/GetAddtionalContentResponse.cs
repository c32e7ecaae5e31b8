using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.AdditionalContent
{
    /// <summary>
    /// Additional files of one book.
    /// </summary>
    internal class GetAddtionalContentResponse
    {
        /// <summary>
        /// The additional files of the book
        /// </summary>
        public IEnumerable<AdditionalFileDTO> AdditionalFiles { get; set; }
    }
}
