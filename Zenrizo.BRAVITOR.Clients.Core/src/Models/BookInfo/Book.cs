/*
 * Book metadata together with its chapter tree. The constructor starts Chapters as an empty list,
 * so it is non-null unless a caller assigns null. Authors has no default and starts null.
 */
using System;
using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo
{
    public class Book
    {
        public Book()
        {
            this.Chapters = new List<Chapter>(0);
        }

        public string Abstract { get; set; }

        public IEnumerable<string> Authors { get; set; }

        public short BookVersion { get; set; }

        public List<Chapter> Chapters { get; set; }

        public string Shortname { get; set; }

        public Guid Id { get; set; }

        public string Title { get; set; }
    }
}
