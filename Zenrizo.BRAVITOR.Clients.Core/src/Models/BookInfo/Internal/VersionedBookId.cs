/*
 * Identifies one book version by its Guid and its short version number.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo.Internal
{
    public class VersionedBookId
    {
        public Guid BookId { get; set; }

        public short Version { get; set; }
    }
}
