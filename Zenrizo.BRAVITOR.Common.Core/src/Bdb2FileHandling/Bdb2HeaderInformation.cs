/*
 * Holds the book ID and version parsed from a bdb2 header.
 */
using System;

namespace Zenrizo.BRAVITOR.Common.Core.Bdb2FileHandling
{
    public class Bdb2HeaderInformation
    {
        public Guid BookId { get; set; }
        public short BookVersion { get; set; }
    }
}
