using System;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.BookLicenses
{
    /// <summary>
    /// One licence entry for a book in a given version. The passphrase bytes are passed on as they
    /// arrive.
    /// </summary>
    internal class BookLicenseInfoDTO
    {
        /// <summary>
        /// The Id of the book
        /// </summary>
        public Guid BookId { get; set; }

        /// <summary>
        /// The Bdb2 passphrase
        /// </summary>
        public byte[] PassPhraseBdb2 { get; set; }
        /// <summary>
        /// The version of the book the license applies to
        /// </summary>
        public short BookVersion { get; set; }
    }
}
