/*
 * Pairs a book id and version with a byte array named PassPhraseBdb2; it has no behavior.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo.Internal
{
    public class BookLicenseInfo
    {
        public Guid BookId { get; set; }

        public short BookVersion { get; set; }

        public byte[] PassPhraseBdb2 { get; set; }
    }
}
