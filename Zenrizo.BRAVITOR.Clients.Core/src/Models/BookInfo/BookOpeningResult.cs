/*
 * Result holder that pairs an opened Book with a version number and a latest-version flag.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo
{
    public class BookOpeningResult
    {
        public Book Book { get; set; }

        public bool LatestVersion { get; set; }

        public short Version { get; set; }
    }
}
